/*
 * Holds one node record as a flat set of typed values and moves it between several forms: typed
 * properties, lower-case alias properties, an XML attribute message, and lookup by field name
 * through the object indexer. Each stored property setter writes its backing field and then calls
 * modified with the property's own name. WriteFields later checks those same names with
 * IsFieldModified, writes only the marked ones, and writes the RN flag on every call. The two
 * ParseField overloads go the other way: they fill backing fields from an XML reader or from
 * string content and mark each field they read. GetShape and SetShape expose the geometry text
 * kept in OBJ_Shape_WKT.
 */
using System;

using System.Xml;

using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
	public class MQNode : MQEntity
    {
		/// <summary>
		/// Returned by GetXMLTag. Being static readonly, every node shares this one value, and
		/// callers can read it from the type without an instance.
		/// </summary>
		public static readonly string sXMLTag = "Node";
		/// <summary>
		/// Returned by GetTableName. Changing it changes the name that every caller of GetTableName
		/// sees for all node instances.
		/// </summary>
		public static readonly string sTableName = "NODE";
		
		/// <summary>
		/// Backing field for OBJ_Project_FK and for its alias project_ref. As a non-nullable Guid,
		/// a new node holds Guid.Empty here until a value is set or parsed.
		/// </summary>
		private Guid m_OBJ_Project_FK;
		/// <summary>
		/// Backing field shared by OBJ_Key and its alias name. Both properties read and write this
		/// same storage, so changing either one changes what the other returns.
		/// </summary>
		private string m_OBJ_Key;
		private string m_OBJ_Type;
		/// <summary>
		/// Nullable decimals such as this one stay null until they are set. The alias properties
		/// convert them to double? for the YAML view, and the indexer hands them out boxed, so an
		/// unset value reaches callers as null rather than zero.
		/// </summary>
		private decimal? m_OBJ_DepthToInvert;
		private decimal? m_OBJ_Size1;
		private decimal? m_OBJ_Size2;
		/// <summary>
		/// Geometry text read by GetShape and written by SetShape and by the wkt alias. It is
		/// separate from m_OBJ_Shape further down, which is an ordinary string attribute that the
		/// shape methods never touch.
		/// </summary>
		private string m_OBJ_Shape_WKT;
		/// <summary>
		/// Kept apart from m_OBJ_Shape_WKT. SetShape never writes it, so it keeps whatever was last
		/// set through ImportedShapeWkt, imported_wkt, the indexer or either ParseField overload.
		/// </summary>
		private string m_ImportedShapeWkt;
		/// <summary>
		/// Plain bools default to false on a new node and, unlike the nullable fields, cannot
		/// express "not set". Whether one reaches the message depends only on its modified mark,
		/// not on its value.
		/// </summary>
		private bool m_NodeEntryZeroPointBottom;
		private bool m_NodeObsZeroPointBottom;
		/// <summary>
		/// From here on most fields are strings with no alias and no conversion. They are stored,
		/// marked, written and parsed exactly as given, and null is the value of an empty slot.
		/// </summary>
		private string m_OBJ_Material;
		private string m_OBJ_System;
		private string m_OBJ_Ownership;
		private string m_OBJ_Usage;
		private string m_OBJ_NodeType;
		private string m_OBJ_Number;
		/// <summary>
		/// Each of the ten numbered spare strings is handled by name in WriteFields, in both
		/// ParseField switches and in both halves of the indexer. Adding another spare needs a
		/// field, a property, a WriteFields block, a case in each ParseField overload and two
		/// indexer cases.
		/// </summary>
		private string m_OBJ_Spare1;
		private string m_OBJ_Spare2;
		private string m_OBJ_Spare3;
		private string m_OBJ_Spare4;
		private string m_OBJ_Spare5;
		private string m_OBJ_Spare6;
		private string m_OBJ_Spare7;
		private string m_OBJ_Spare8;
		private string m_OBJ_Spare9;
		private string m_OBJ_Spare10;
		private string m_OBJ_Memo;

		/// <summary>
		/// Location and grouping strings. They are independent values, and no code in this class
		/// derives one from another or checks them against each other.
		/// </summary>
		private string m_OBJ_Locality ;
		private string m_OBJ_Group ;
		private string m_OBJ_AssetNumber ;
		private string m_OBJ_GroupNo ;
		private string m_OBJ_Street ;
		private string m_OBJ_City ;
		private string m_OBJ_District ;

		/// <summary>
		/// Stored as int? so that null can mean unset, while the sortOrder alias exposes the same
		/// field as a non-nullable int through the inherited to_int and to_int_null helpers.
		/// </summary>
		private int? m_OBJ_SortOrder ;
		private string m_OBJ_NodeID ;
		private string m_OBJ_ProfileState ;
		private string m_OBJ_DataState ;
		/// <summary>
		/// Separate from m_OBJ_DepthToInvert. No code in this class computes either value from the
		/// other, so each one has to be set on its own.
		/// </summary>
		private decimal? m_OBJ_NodeInvert ;
		private string m_OBJ_RouteNumber ;
		private string m_OBJ_Situation ;
		private string m_OBJ_Shape ;
		private string m_OBJ_StepsExist ;
		private string m_OBJ_LaddersExist ;
		private string m_OBJ_Headwall ;
		private string m_OBJ_Screens ;
		private string m_OBJ_Sign ;
		private string m_OBJ_Guardrail ;
		private string m_OBJ_SafetyChain ;
		private string m_OBJ_SafetyBar ;
		private string m_OBJ_Vortex ;
		private string m_OBJ_Vent ;
		private string m_OBJ_Benching ;
		private string m_OBJ_Channel ;
		private string m_OBJ_Trapped ;
		private string m_OBJ_SideEntry ;
		private string m_OBJ_Sump ;
		private string m_OBJ_FlowControl ;
		private string m_OBJ_FlapValue ;
		private string m_OBJ_Penstock ;
		private string m_OBJ_HandStop ;
		private string m_OBJ_SluiceGate ;
		private string m_OBJ_Weir ;
		private string m_OBJ_Flume ;
		private string m_OBJ_Orifice ;
		private string m_OBJ_Throttle ;
		private string m_OBJ_Baffle ;
		private string m_OBJ_HangWall ;
		/// <summary>
		/// One of the two int? fields. The indexer fills both this field and m_OBJ_SortOrder
		/// through Converter.ToIntNullable.
		/// </summary>
		private int? m_OBJ_LandingCount ;
		private string m_OBJ_LandOwner ;
		/// <summary>
		/// The only date field. The ParseField overloads read it as DateTime?, and the indexer
		/// setter converts incoming objects with Converter.ToDateTime(value, null).
		/// </summary>
		private DateTime? m_OBJ_ConstructionDate ;
		private string m_OBJ_ConstructionStyle ;
		private string m_OBJ_Lining ;
		private string m_OBJ_LiningMaterial ;
		private string m_OBJ_LiningType ;
		private string m_OBJ_Importance ;
		private string m_OBJ_Map ;
		private string m_OBJ_SubZone ;
		/// <summary>
		/// Size3 and Size4 have no MQYaml alias, unlike Size1 and Size2, which appear as width and
		/// depth.
		/// </summary>
		private decimal? m_OBJ_Size3 ;
		private decimal? m_OBJ_Size4 ;
		private string m_OBJ_SurfaceInflow ;
		private string m_OBJ_Protection ;
		private string m_OBJ_OldKey ;
		private string m_OBJ_PriorityRegister ;
		private string m_OBJ_ConnectionType ;
		private string m_OBJ_Drainage ;
		private string m_OBJ_State ;
		private string m_OBJ_ProtectionArea ;
		private string m_OBJ_WasteWaterType ;
		/// <summary>
		/// Both accuracy values are stored as strings, not numbers, so no numeric conversion
		/// happens to them on any path in this class.
		/// </summary>
		private string m_OBJ_Geo_PositionAccuracy ;
		private string m_OBJ_Geo_HeightAccuracy ;
		/// <summary>
		/// A plain bool like the two zero-point flags. It defaults to false, and the indexer setter
		/// converts incoming objects for it with Converter.ToBool.
		/// </summary>
		private bool m_IsImported ;
		/// <summary>
		/// The last stored field. It is also the last case in WriteFields, in both ParseField
		/// switches and in the indexer, which all follow the field order declared above.
		/// </summary>
		private string m_ProtectedGeometryChangeSource;

		/// <summary>
		/// Writes through the OBJ_Shape_WKT property rather than the field, so the new geometry is
		/// marked modified and goes out with the next WriteFields. Passing null stores null and
		/// still marks the field.
		/// </summary>
		public override void SetShape(string shapeWkt)
		{
			this.OBJ_Shape_WKT = shapeWkt;
		}

		/// <summary>
		/// Sets nothing itself. Every field keeps its language default (null for strings and
		/// nullables, false for bools, Guid.Empty for the project key), and this constructor marks
		/// no field as modified.
		/// </summary>
		public MQNode()
        {
        }
        /// <summary>
        /// Both overrides return the shared static strings, so every node reports the same tag and
        /// table name, whatever data it holds.
        /// </summary>
        public override string GetXMLTag() { return sXMLTag; }
        public override string GetTableName() { return sTableName; }
        /// <summary>
        /// Creates an empty node and returns it typed as the base class, so code that only knows
        /// MQEntity can obtain one. The new node has no field marked modified by this class.
        /// </summary>
        public static MQEntity Factory() { return new MQNode(); }

		/// <summary>
		/// Reads and writes the inherited m_id directly. Unlike the stored properties, its setter
		/// never calls modified, and WriteFields has no block for it, so a changed key is not
		/// itself written into the message.
		/// </summary>
		[MQCopy()] public Guid OBJ_PK {
			get { return m_id; }
			set { m_id = value; }
		}
		
		/// <summary>
		/// This is the pattern for every stored property below: assign the backing field, then call
		/// modified with the exact property name. WriteFields looks up that same string with
		/// IsFieldModified, so the two spellings have to match for the change to be found.
		/// </summary>
		[MQTransmit()] public Guid OBJ_Project_FK{
			get { return m_OBJ_Project_FK; }
			set {
				m_OBJ_Project_FK = value;
				this.modified("OBJ_Project_FK");
			}		
		}
		
		/// <summary>
		/// A YAML alias. The setter goes through OBJ_Project_FK rather than the field, so writing
		/// project_ref also marks OBJ_Project_FK as modified.
		/// </summary>
		[MQYaml()] public Guid project_ref{
			get { return m_OBJ_Project_FK; }
			set {
				OBJ_Project_FK = value;
			}		
		}
				
		/// <summary>
		/// Example: setting OBJ_Key to "N-17" stores the string in m_OBJ_Key and marks "OBJ_Key".
		/// The next WriteFields call then passes "OBJ_Key" and "N-17" to WriteAttribute after the
		/// RN attribute.
		/// </summary>
		[MQTransmit()] public string OBJ_Key{
			get { return m_OBJ_Key; }
			set {
				m_OBJ_Key = value;
				this.modified("OBJ_Key");
			}		
		}	
		
		/// <summary>
		/// An alias of OBJ_Key. Reading name returns m_OBJ_Key unchanged, and writing it goes
		/// through the OBJ_Key setter, so the mark is recorded under "OBJ_Key", not under "name".
		/// </summary>
		[MQYaml()] public string name{
			get { return m_OBJ_Key; }
			set {
				OBJ_Key = value;
			}		
		}
					
		[MQTransmit()] public string OBJ_Type{
			get { return m_OBJ_Type; }
			set {
				m_OBJ_Type = value;
				this.modified("OBJ_Type");
			}		
		}
		
		/// <summary>
		/// An alias of OBJ_Type with the same routing as name: no conversion, and the modified mark
		/// lands on "OBJ_Type".
		/// </summary>
		[MQYaml()] public string type{
			get { return m_OBJ_Type; }
			set {
				OBJ_Type = value;
			}		
		}
				
		/// <summary>
		/// Stored as decimal? so that values stay exact. The height alias below is the double view
		/// of this same field.
		/// </summary>
		[MQTransmit()] public decimal? OBJ_DepthToInvert{
			get { return m_OBJ_DepthToInvert; }
			set {
				m_OBJ_DepthToInvert = value;
				this.modified("OBJ_DepthToInvert");
			}		
		}
		
		/// <summary>
		/// Converts on every access. The getter turns the stored decimal? into double? with
		/// to_double_null. The setter turns a double? back with to_decimal_null and stores it
		/// through OBJ_DepthToInvert, which marks that name as modified.
		/// </summary>
		[MQYaml()] public double? height{
			get { return to_double_null(m_OBJ_DepthToInvert); }
			set {
				OBJ_DepthToInvert = to_decimal_null(value);
			}		
		}		
			
		[MQTransmit()] public decimal? OBJ_Size1{
			get { return m_OBJ_Size1; }
			set {
				m_OBJ_Size1 = value;
				this.modified("OBJ_Size1");
			}		
		}
		
		/// <summary>
		/// width maps to OBJ_Size1, not to a field named after width. It uses the same
		/// double?/decimal? conversion pair as height.
		/// </summary>
		[MQYaml()] public double? width{
			get { return to_double_null(m_OBJ_Size1); }
			set {
				OBJ_Size1 = to_decimal_null(value);
			}		
		}
					
		[MQTransmit()] public decimal? OBJ_Size2{
			get { return m_OBJ_Size2; }
			set {
				m_OBJ_Size2 = value;
				this.modified("OBJ_Size2");
			}		
		}
		
		/// <summary>
		/// depth maps to OBJ_Size2, not to OBJ_DepthToInvert, which is exposed as height. Keep this
		/// mapping in mind when matching YAML names to stored fields.
		/// </summary>
		[MQYaml()] public double? depth{
			get { return to_double_null(m_OBJ_Size2); }
			set {
				OBJ_Size2 = to_decimal_null(value);
			}		
		}		
		
		/// <summary>
		/// SetShape and the wkt alias both write through this setter, and GetShape reads the field
		/// back. Whichever path writes the geometry, the mark is recorded as "OBJ_Shape_WKT".
		/// </summary>
		[MQTransmit()] public string OBJ_Shape_WKT{
			get { return m_OBJ_Shape_WKT; }
			set {
				m_OBJ_Shape_WKT = value;
				this.modified("OBJ_Shape_WKT");
			}		
		}
		
		/// <summary>
		/// A plain alias without conversion. Reading it returns the same string reference that is
		/// stored in m_OBJ_Shape_WKT.
		/// </summary>
		[MQYaml()] public string wkt{
			get { return m_OBJ_Shape_WKT; }
			set {
				OBJ_Shape_WKT = value;
			}		
		}
		
		/// <summary>
		/// Independent of OBJ_Shape_WKT. Setting one of the two neither changes nor marks the
		/// other.
		/// </summary>
		[MQTransmit()] public string ImportedShapeWkt{
			get { return m_ImportedShapeWkt; }
			set {
				m_ImportedShapeWkt = value;
				this.modified("ImportedShapeWkt");
			}		
		}
		
		/// <summary>
		/// An alias of ImportedShapeWkt. Writes made through it are marked under
		/// "ImportedShapeWkt".
		/// </summary>
		[MQYaml()] public string imported_wkt{
			get { return m_ImportedShapeWkt; }
			set {
				ImportedShapeWkt = value;
			}		
		}		
		
		/// <summary>
		/// Has no YAML alias and no nullable form. Because false is both the default and a real
		/// value, only the modified mark tells WriteFields whether to send it.
		/// </summary>
		[MQTransmit()] public bool NodeEntryZeroPointBottom{
			get { return m_NodeEntryZeroPointBottom; }
			set {
				m_NodeEntryZeroPointBottom = value;
				this.modified("NodeEntryZeroPointBottom");
			}		
		}
								
		/// <summary>
		/// Built the same way as NodeEntryZeroPointBottom but stored separately. The two flags are
		/// read, written and marked independently of each other.
		/// </summary>
		[MQTransmit()] public bool NodeObsZeroPointBottom{
			get { return m_NodeObsZeroPointBottom; }
			set {
				m_NodeObsZeroPointBottom = value;
				this.modified("NodeObsZeroPointBottom");
			}		
		}
						
		/// <summary>
		/// A string property with no alias. It can be changed through this setter, through the
		/// indexer and through both ParseField overloads, and every one of these paths records the
		/// mark "OBJ_Material".
		/// </summary>
		[MQTransmit()] public string OBJ_Material{
			get { return m_OBJ_Material; }
			set {
				m_OBJ_Material = value;
				this.modified("OBJ_Material");
			}		
		}
								
		/// <summary>
		/// From here the accessors list set before get, but they behave the same as the ones above:
		/// store the value, then mark the property name.
		/// </summary>
		[MQTransmit()] public string OBJ_System {
			set { m_OBJ_System = value; this.modified("OBJ_System"); }
			get { return m_OBJ_System; }
		}

		[MQTransmit()] public string OBJ_Ownership {
			set { m_OBJ_Ownership = value; this.modified("OBJ_Ownership"); }
			get { return m_OBJ_Ownership; }
		}
		
		[MQTransmit()] public string OBJ_Usage {
			set { m_OBJ_Usage = value; this.modified("OBJ_Usage"); }
			get { return m_OBJ_Usage; }
		}
		
		[MQTransmit()] public string OBJ_NodeType {
			set { m_OBJ_NodeType = value; this.modified("OBJ_NodeType"); }
			get { return m_OBJ_NodeType; }
		}
		
		[MQTransmit()] public string OBJ_Number {
			set { m_OBJ_Number = value; this.modified("OBJ_Number"); }
			get { return m_OBJ_Number; }
		}
		
		/// <summary>
		/// The spare strings get no special treatment in this class. They are stored and sent as
		/// opaque text like any other string attribute.
		/// </summary>
		[MQTransmit()] public string OBJ_Spare1 {
			set { m_OBJ_Spare1 = value; this.modified("OBJ_Spare1"); }
			get { return m_OBJ_Spare1; }
		}
		
		[MQTransmit()] public string OBJ_Spare2 {
			set { m_OBJ_Spare2 = value; this.modified("OBJ_Spare2"); }
			get { return m_OBJ_Spare2; }
		}
		
		[MQTransmit()] public string OBJ_Spare3 {
			set { m_OBJ_Spare3 = value; this.modified("OBJ_Spare3"); }
			get { return m_OBJ_Spare3; }
		}
		
		[MQTransmit()] public string OBJ_Spare4 {
			set { m_OBJ_Spare4 = value; this.modified("OBJ_Spare4"); }
			get { return m_OBJ_Spare4; }
		}
		
		[MQTransmit()] public string OBJ_Spare5 {
			set { m_OBJ_Spare5 = value; this.modified("OBJ_Spare5"); }
			get { return m_OBJ_Spare5; }
		}
		
		[MQTransmit()] public string OBJ_Spare6 {
			set { m_OBJ_Spare6 = value; this.modified("OBJ_Spare6"); }
			get { return m_OBJ_Spare6; }
		}
		
		[MQTransmit()] public string OBJ_Spare7 {
			set { m_OBJ_Spare7 = value; this.modified("OBJ_Spare7"); }
			get { return m_OBJ_Spare7; }
		}
		
		[MQTransmit()] public string OBJ_Spare8 {
			set { m_OBJ_Spare8 = value; this.modified("OBJ_Spare8"); }
			get { return m_OBJ_Spare8; }
		}
		
		[MQTransmit()] public string OBJ_Spare9 {
			set { m_OBJ_Spare9 = value; this.modified("OBJ_Spare9"); }
			get { return m_OBJ_Spare9; }
		}
		
		[MQTransmit()] public string OBJ_Spare10 {
			set { m_OBJ_Spare10 = value; this.modified("OBJ_Spare10"); }
			get { return m_OBJ_Spare10; }
		}
		
		/// <summary>
		/// Memo text is stored as given. A null value is stored as null and, once marked, still
		/// makes WriteFields call WriteAttribute for this name.
		/// </summary>
		[MQTransmit()] public string OBJ_Memo {
			set { m_OBJ_Memo = value; this.modified("OBJ_Memo"); }
			get { return m_OBJ_Memo; }
		}
				
		[MQTransmit()] public string OBJ_Locality {
			set { m_OBJ_Locality = value; this.modified("OBJ_Locality"); }
			get { return m_OBJ_Locality; }
		}
		
		[MQTransmit()] public string OBJ_Group {
			set { m_OBJ_Group = value; this.modified("OBJ_Group"); }
			get { return m_OBJ_Group; }
		}
		
		[MQTransmit()] public string OBJ_AssetNumber {
			set { m_OBJ_AssetNumber = value; this.modified("OBJ_AssetNumber"); }
			get { return m_OBJ_AssetNumber; }
		}
		
		[MQTransmit()] public string OBJ_GroupNo {
			set { m_OBJ_GroupNo = value; this.modified("OBJ_GroupNo"); }
			get { return m_OBJ_GroupNo; }
		}
		
		[MQTransmit()] public string OBJ_Street {
			set { m_OBJ_Street = value; this.modified("OBJ_Street"); }
			get { return m_OBJ_Street; }
		}
		
		[MQTransmit()] public string OBJ_City {
			set { m_OBJ_City = value; this.modified("OBJ_City"); }
			get { return m_OBJ_City; }
		}
		
		[MQTransmit()] public string OBJ_District {
			set { m_OBJ_District = value; this.modified("OBJ_District"); }
			get { return m_OBJ_District; }
		}
		
		/// <summary>
		/// A nullable sort position. Null means unset here, while the sortOrder alias below cannot
		/// show null.
		/// </summary>
		[MQTransmit()] public int? OBJ_SortOrder {
			set { m_OBJ_SortOrder = value; this.modified("OBJ_SortOrder"); }
			get { return m_OBJ_SortOrder; }
		}
		
		/// <summary>
		/// The int view of OBJ_SortOrder. The getter converts the stored int? with to_int, and the
		/// setter wraps an int with to_int_null before storing it through OBJ_SortOrder, so the
		/// mark lands on "OBJ_SortOrder".
		/// </summary>
		[MQYaml()] public int sortOrder {
			set { OBJ_SortOrder = to_int_null(value); }
			get { return to_int(m_OBJ_SortOrder);  }
		}
		
		[MQTransmit()] public string OBJ_NodeID {
			set { m_OBJ_NodeID = value; this.modified("OBJ_NodeID"); }
			get { return m_OBJ_NodeID; }
		}
		
		[MQTransmit()] public string OBJ_ProfileState {
			set { m_OBJ_ProfileState = value; this.modified("OBJ_ProfileState"); }
			get { return m_OBJ_ProfileState; }
		}
		
		[MQTransmit()] public string OBJ_DataState {
			set { m_OBJ_DataState = value; this.modified("OBJ_DataState"); }
			get { return m_OBJ_DataState; }
		}
		
		/// <summary>
		/// A decimal value distinct from OBJ_DepthToInvert, with no alias. The indexer converts
		/// incoming objects for it with the same ToDecimalNullable call used for the sizes.
		/// </summary>
		[MQTransmit()] public decimal? OBJ_NodeInvert {
			set { m_OBJ_NodeInvert = value;this.modified("OBJ_NodeInvert"); }
			get { return m_OBJ_NodeInvert; }
		}
		
		[MQTransmit()] public string OBJ_RouteNumber {
			set { m_OBJ_RouteNumber = value; this.modified("OBJ_RouteNumber"); }
			get { return m_OBJ_RouteNumber; }
		}
		
		[MQTransmit()] public string OBJ_Situation {
			set { m_OBJ_Situation = value; this.modified("OBJ_Situation"); }
			get { return m_OBJ_Situation; }
		}
		
		/// <summary>
		/// Not the geometry: GetShape and SetShape use OBJ_Shape_WKT, and this property is a
		/// separate string attribute with its own mark.
		/// </summary>
		[MQTransmit()] public string OBJ_Shape {
			set { m_OBJ_Shape = value; this.modified("OBJ_Shape"); }
			get { return m_OBJ_Shape; }
		}
		
		[MQTransmit()] public string OBJ_StepsExist {
			set { m_OBJ_StepsExist = value; this.modified("OBJ_StepsExist"); }
			get { return m_OBJ_StepsExist; }
		}
		
		[MQTransmit()] public string OBJ_LaddersExist {
			set { m_OBJ_LaddersExist = value; this.modified("OBJ_LaddersExist"); }
			get { return m_OBJ_LaddersExist; }
		}
		
		[MQTransmit()] public string OBJ_Headwall {
			set { m_OBJ_Headwall = value; this.modified("OBJ_Headwall"); }
			get { return m_OBJ_Headwall; }
		}
		
		[MQTransmit()] public string OBJ_Screens {
			set { m_OBJ_Screens = value; this.modified("OBJ_Screens"); }
			get { return m_OBJ_Screens; }
		}
		
		[MQTransmit()] public string OBJ_Sign {
			set { m_OBJ_Sign = value; this.modified("OBJ_Sign"); }
			get { return m_OBJ_Sign; }
		}
		
		[MQTransmit()] public string OBJ_Guardrail {
			set { m_OBJ_Guardrail = value; this.modified("OBJ_Guardrail"); }
			get { return m_OBJ_Guardrail; }
		}
		
		[MQTransmit()] public string OBJ_SafetyChain {
			set { m_OBJ_SafetyChain = value; this.modified("OBJ_SafetyChain"); }
			get { return m_OBJ_SafetyChain; }
		}
		
		[MQTransmit()] public string OBJ_SafetyBar {
			set { m_OBJ_SafetyBar = value; this.modified("OBJ_SafetyBar"); }
			get { return m_OBJ_SafetyBar; }
		}
		
		[MQTransmit()] public string OBJ_Vortex {
			set { m_OBJ_Vortex = value; this.modified("OBJ_Vortex"); }
			get { return m_OBJ_Vortex; }
		}
		
		[MQTransmit()] public string OBJ_Vent {
			set { m_OBJ_Vent = value; this.modified("OBJ_Vent"); }
			get { return m_OBJ_Vent; }
		}
		
		[MQTransmit()] public string OBJ_Benching {
			set { m_OBJ_Benching = value; this.modified("OBJ_Benching"); }
			get { return m_OBJ_Benching; }
		}
		
		[MQTransmit()] public string OBJ_Channel {
			set { m_OBJ_Channel = value; this.modified("OBJ_Channel"); }
			get { return m_OBJ_Channel; }
		}
		
		[MQTransmit()] public string OBJ_Trapped {
			set { m_OBJ_Trapped = value; this.modified("OBJ_Trapped"); }
			get { return m_OBJ_Trapped; }
		}
		
		[MQTransmit()] public string OBJ_SideEntry {
			set { m_OBJ_SideEntry = value; this.modified("OBJ_SideEntry"); }
			get { return m_OBJ_SideEntry; }
		}
		
		[MQTransmit()] public string OBJ_Sump {
			set { m_OBJ_Sump = value; this.modified("OBJ_Sump"); }
			get { return m_OBJ_Sump; }
		}
		
		[MQTransmit()] public string OBJ_FlowControl {
			set { m_OBJ_FlowControl = value; this.modified("OBJ_FlowControl"); }
			get { return m_OBJ_FlowControl; }
		}
		
		[MQTransmit()] public string OBJ_FlapValue {
			set { m_OBJ_FlapValue = value; this.modified("OBJ_FlapValue"); }
			get { return m_OBJ_FlapValue; }
		}
		
		[MQTransmit()] public string OBJ_Penstock {
			set { m_OBJ_Penstock = value; this.modified("OBJ_Penstock"); }
			get { return m_OBJ_Penstock; }
		}
		
		[MQTransmit()] public string OBJ_HandStop {
			set { m_OBJ_HandStop = value; this.modified("OBJ_HandStop"); }
			get { return m_OBJ_HandStop; }
		}
		
		[MQTransmit()] public string OBJ_SluiceGate {
			set { m_OBJ_SluiceGate = value; this.modified("OBJ_SluiceGate"); }
			get { return m_OBJ_SluiceGate; }
		}
		
		[MQTransmit()] public string OBJ_Weir {
			set { m_OBJ_Weir = value; this.modified("OBJ_Weir"); }
			get { return m_OBJ_Weir; }
		}
		
		[MQTransmit()] public string OBJ_Flume {
			set { m_OBJ_Flume = value; this.modified("OBJ_Flume"); }
			get { return m_OBJ_Flume; }
		}
		
		[MQTransmit()] public string OBJ_Orifice {
			set { m_OBJ_Orifice = value; this.modified("OBJ_Orifice"); }
			get { return m_OBJ_Orifice; }
		}
		
		[MQTransmit()] public string OBJ_Throttle {
			set { m_OBJ_Throttle = value; this.modified("OBJ_Throttle"); }
			get { return m_OBJ_Throttle; }
		}
		
		[MQTransmit()] public string OBJ_Baffle {
			set { m_OBJ_Baffle = value; this.modified("OBJ_Baffle"); }
			get { return m_OBJ_Baffle; }
		}
		
		[MQTransmit()] public string OBJ_HangWall {
			set { m_OBJ_HangWall = value; this.modified("OBJ_HangWall"); }
			get { return m_OBJ_HangWall; }
		}
		
		/// <summary>
		/// An int? count. The indexer fills it with Converter.ToIntNullable, and the ParseField
		/// overloads read it into an int? local.
		/// </summary>
		[MQTransmit()] public int? OBJ_LandingCount {
			set { m_OBJ_LandingCount = value; this.modified("OBJ_LandingCount"); }
			get { return m_OBJ_LandingCount; }
		}
		
		[MQTransmit()] public string OBJ_LandOwner {
			set { m_OBJ_LandOwner = value; this.modified("OBJ_LandOwner"); }
			get { return m_OBJ_LandOwner; }
		}
		
		/// <summary>
		/// A nullable date, where null means no date. In that case the indexer also returns null
		/// for this name.
		/// </summary>
		[MQTransmit()] public DateTime? OBJ_ConstructionDate {
			set { m_OBJ_ConstructionDate = value; this.modified("OBJ_ConstructionDate"); }
			get { return m_OBJ_ConstructionDate; }
		}
		
		[MQTransmit()] public string OBJ_ConstructionStyle {
			set { m_OBJ_ConstructionStyle = value; this.modified("OBJ_ConstructionStyle"); }
			get { return m_OBJ_ConstructionStyle; }
		}
		
		[MQTransmit()] public string OBJ_Lining {
			set { m_OBJ_Lining = value; this.modified("OBJ_Lining"); }
			get { return m_OBJ_Lining; }
		}
		
		[MQTransmit()] public string OBJ_LiningMaterial {
			set { m_OBJ_LiningMaterial = value; this.modified("OBJ_LiningMaterial"); }
			get { return m_OBJ_LiningMaterial; }
		}
		
		[MQTransmit()] public string OBJ_LiningType {
			set { m_OBJ_LiningType = value; this.modified("OBJ_LiningType"); }
			get { return m_OBJ_LiningType; }
		}
		
		[MQTransmit()] public string OBJ_Importance {
			set { m_OBJ_Importance = value; this.modified("OBJ_Importance"); }
			get { return m_OBJ_Importance; }
		}
		
		[MQTransmit()] public string OBJ_Map {
			set { m_OBJ_Map = value; this.modified("OBJ_Map"); }
			get { return m_OBJ_Map; }
		}
		
		[MQTransmit()] public string OBJ_SubZone {
			set { m_OBJ_SubZone = value; this.modified("OBJ_SubZone"); }
			get { return m_OBJ_SubZone; }
		}
		
		/// <summary>
		/// Set by name, this value goes through Converter.ToDecimalNullable with the same arguments
		/// as the other decimal fields. Like Size4, it has no double alias.
		/// </summary>
		[MQTransmit()] public decimal? OBJ_Size3 {
			set { m_OBJ_Size3 = value; this.modified("OBJ_Size3"); }
			get { return m_OBJ_Size3; }
		}
		
		[MQTransmit()] public decimal? OBJ_Size4 {
			set { m_OBJ_Size4 = value; this.modified("OBJ_Size4"); }
			get { return m_OBJ_Size4; }
		}
		
		[MQTransmit()] public string OBJ_SurfaceInflow {
			set { m_OBJ_SurfaceInflow = value; this.modified("OBJ_SurfaceInflow"); }
			get { return m_OBJ_SurfaceInflow; }
		}
		
		[MQTransmit()] public string OBJ_Protection {
			set { m_OBJ_Protection = value; this.modified("OBJ_Protection"); }
			get { return m_OBJ_Protection; }
		}
		
		[MQTransmit()] public string OBJ_OldKey {
			set { m_OBJ_OldKey = value; this.modified("OBJ_OldKey"); }
			get { return m_OBJ_OldKey; }
		}
		
		[MQTransmit()] public string OBJ_PriorityRegister {
			set { m_OBJ_PriorityRegister = value; this.modified("OBJ_PriorityRegister"); }
			get { return m_OBJ_PriorityRegister; }
		}
		
		[MQTransmit()] public string OBJ_ConnectionType {
			set { m_OBJ_ConnectionType = value; this.modified("OBJ_ConnectionType"); }
			get { return m_OBJ_ConnectionType; }
		}
		
		[MQTransmit()] public string OBJ_Drainage {
			set { m_OBJ_Drainage = value; this.modified("OBJ_Drainage"); }
			get { return m_OBJ_Drainage; }
		}
		
		[MQTransmit()] public string OBJ_State {
			set { m_OBJ_State = value; this.modified("OBJ_State"); }
			get { return m_OBJ_State; }
		}
		
		[MQTransmit()] public string OBJ_ProtectionArea {
			set { m_OBJ_ProtectionArea = value; this.modified("OBJ_ProtectionArea"); }
			get { return m_OBJ_ProtectionArea; }
		}
		
		[MQTransmit()] public string OBJ_WasteWaterType {
			set { m_OBJ_WasteWaterType = value; this.modified("OBJ_WasteWaterType"); }
			get { return m_OBJ_WasteWaterType; }
		}
		
		[MQTransmit()] public string OBJ_Geo_PositionAccuracy {
			set { m_OBJ_Geo_PositionAccuracy = value; this.modified("OBJ_Geo_PositionAccuracy"); }
			get { return m_OBJ_Geo_PositionAccuracy; }
		}
		
		[MQTransmit()] public string OBJ_Geo_HeightAccuracy {
			set { m_OBJ_Geo_HeightAccuracy = value; this.modified("OBJ_Geo_HeightAccuracy"); }
			get { return m_OBJ_Geo_HeightAccuracy; }
		}
		
		/// <summary>
		/// A stored flag, marked like the rest. None of these setters compares the old and new
		/// values, so assigning the current value again still marks the field and makes WriteFields
		/// send it.
		/// </summary>
		[MQTransmit()] public bool IsImported {
			set { m_IsImported = value; this.modified("IsImported"); }
			get { return m_IsImported; }
		}
						
		/// <summary>
		/// The last stored property. It is a plain string with no alias and follows the same
		/// store-then-mark pattern.
		/// </summary>
		[MQTransmit()] public string ProtectedGeometryChangeSource {
			set { m_ProtectedGeometryChangeSource = value; this.modified("ProtectedGeometryChangeSource"); }
			get { return m_ProtectedGeometryChangeSource; }
		}
		


		/// <summary>
		/// Writes a delta of the node. RN is written on every call, and each other field is written
		/// only when IsFieldModified reports its name. A field without a mark is left out of the
		/// message whatever its value, and the blocks run in a fixed order regardless of the order
		/// in which fields were changed.
		/// </summary>
		public override void WriteFields(XMLMessage xmlMessage)
		{
			// Written unconditionally and first, from the inherited RecalculationNeeded. Both
			// ParseField overloads read it back under the same "RN" name.
			xmlMessage.WriteAttribute("RN", RecalculationNeeded);

		            // Each block below checks the same name string that the matching setter passes
		            // to modified, and writes the attribute under that same name. A change to
		            // either spelling has to be made in both places.
		            if (IsFieldModified("OBJ_Project_FK"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Project_FK", OBJ_Project_FK);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Key"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Key", OBJ_Key);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Type"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Type", OBJ_Type);
            		}  		    
            		    
            // The WriteAttribute overload is chosen from the static type of the property, here
            // decimal?, so nullable and non-nullable fields are passed with their own types rather
            // than as formatted text.
            if (IsFieldModified("OBJ_DepthToInvert"))		       {
            		    xmlMessage.WriteAttribute("OBJ_DepthToInvert", OBJ_DepthToInvert);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Size1"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Size1", OBJ_Size1);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Size2"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Size2", OBJ_Size2);
            		}  		    
            		    
            // The geometry text is sent as a single attribute value, and only when it has been
            // marked. An unchanged shape is not sent again.
            if (IsFieldModified("OBJ_Shape_WKT"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Shape_WKT", OBJ_Shape_WKT);
            		}  		    
            		    
            if (IsFieldModified("ImportedShapeWkt"))		       {
            		    xmlMessage.WriteAttribute("ImportedShapeWkt", ImportedShapeWkt);
            		}  		    
            		    
            // Booleans are sent only when marked, so a false that was never set is left out of the
            // message rather than written as false.
            if (IsFieldModified("NodeEntryZeroPointBottom"))		       {
            		    xmlMessage.WriteAttribute("NodeEntryZeroPointBottom", NodeEntryZeroPointBottom);
            		}  		    
            		    
            if (IsFieldModified("NodeObsZeroPointBottom"))		       {
            		    xmlMessage.WriteAttribute("NodeObsZeroPointBottom", NodeObsZeroPointBottom);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Material"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Material", OBJ_Material);
            		}  		    
            		    
            if (IsFieldModified("OBJ_System"))		       {
            		    xmlMessage.WriteAttribute("OBJ_System", OBJ_System);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Ownership"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Ownership", OBJ_Ownership);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Usage"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Usage", OBJ_Usage);
            		}  		    
            		    
            if (IsFieldModified("OBJ_NodeType"))		       {
            		    xmlMessage.WriteAttribute("OBJ_NodeType", OBJ_NodeType);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Number"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Number", OBJ_Number);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Spare1"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Spare1", OBJ_Spare1);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Spare2"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Spare2", OBJ_Spare2);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Spare3"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Spare3", OBJ_Spare3);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Spare4"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Spare4", OBJ_Spare4);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Spare5"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Spare5", OBJ_Spare5);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Spare6"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Spare6", OBJ_Spare6);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Spare7"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Spare7", OBJ_Spare7);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Spare8"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Spare8", OBJ_Spare8);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Spare9"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Spare9", OBJ_Spare9);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Spare10"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Spare10", OBJ_Spare10);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Memo"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Memo", OBJ_Memo);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Locality"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Locality", OBJ_Locality);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Group"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Group", OBJ_Group);
            		}  		    
            		    
            if (IsFieldModified("OBJ_AssetNumber"))		       {
            		    xmlMessage.WriteAttribute("OBJ_AssetNumber", OBJ_AssetNumber);
            		}  		    
            		    
            if (IsFieldModified("OBJ_GroupNo"))		       {
            		    xmlMessage.WriteAttribute("OBJ_GroupNo", OBJ_GroupNo);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Street"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Street", OBJ_Street);
            		}  		    
            		    
            if (IsFieldModified("OBJ_City"))		       {
            		    xmlMessage.WriteAttribute("OBJ_City", OBJ_City);
            		}  		    
            		    
            if (IsFieldModified("OBJ_District"))		       {
            		    xmlMessage.WriteAttribute("OBJ_District", OBJ_District);
            		}  		    
            		    
            // Sort order goes out as the stored int?, not as the int produced by the sortOrder
            // alias.
            if (IsFieldModified("OBJ_SortOrder"))		       {
            		    xmlMessage.WriteAttribute("OBJ_SortOrder", OBJ_SortOrder);
            		}  		    
            		    
            if (IsFieldModified("OBJ_NodeID"))		       {
            		    xmlMessage.WriteAttribute("OBJ_NodeID", OBJ_NodeID);
            		}  		    
            		    
            if (IsFieldModified("OBJ_ProfileState"))		       {
            		    xmlMessage.WriteAttribute("OBJ_ProfileState", OBJ_ProfileState);
            		}  		    
            		    
            if (IsFieldModified("OBJ_DataState"))		       {
            		    xmlMessage.WriteAttribute("OBJ_DataState", OBJ_DataState);
            		}  		    
            		    
            if (IsFieldModified("OBJ_NodeInvert"))		       {
            		    xmlMessage.WriteAttribute("OBJ_NodeInvert", OBJ_NodeInvert);
            		}  		    
            		    
            if (IsFieldModified("OBJ_RouteNumber"))		       {
            		    xmlMessage.WriteAttribute("OBJ_RouteNumber", OBJ_RouteNumber);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Situation"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Situation", OBJ_Situation);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Shape"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Shape", OBJ_Shape);
            		}  		    
            		    
            if (IsFieldModified("OBJ_StepsExist"))		       {
            		    xmlMessage.WriteAttribute("OBJ_StepsExist", OBJ_StepsExist);
            		}  		    
            		    
            if (IsFieldModified("OBJ_LaddersExist"))		       {
            		    xmlMessage.WriteAttribute("OBJ_LaddersExist", OBJ_LaddersExist);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Headwall"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Headwall", OBJ_Headwall);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Screens"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Screens", OBJ_Screens);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Sign"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Sign", OBJ_Sign);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Guardrail"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Guardrail", OBJ_Guardrail);
            		}  		    
            		    
            if (IsFieldModified("OBJ_SafetyChain"))		       {
            		    xmlMessage.WriteAttribute("OBJ_SafetyChain", OBJ_SafetyChain);
            		}  		    
            		    
            if (IsFieldModified("OBJ_SafetyBar"))		       {
            		    xmlMessage.WriteAttribute("OBJ_SafetyBar", OBJ_SafetyBar);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Vortex"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Vortex", OBJ_Vortex);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Vent"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Vent", OBJ_Vent);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Benching"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Benching", OBJ_Benching);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Channel"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Channel", OBJ_Channel);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Trapped"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Trapped", OBJ_Trapped);
            		}  		    
            		    
            if (IsFieldModified("OBJ_SideEntry"))		       {
            		    xmlMessage.WriteAttribute("OBJ_SideEntry", OBJ_SideEntry);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Sump"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Sump", OBJ_Sump);
            		}  		    
            		    
            if (IsFieldModified("OBJ_FlowControl"))		       {
            		    xmlMessage.WriteAttribute("OBJ_FlowControl", OBJ_FlowControl);
            		}  		    
            		    
            if (IsFieldModified("OBJ_FlapValue"))		       {
            		    xmlMessage.WriteAttribute("OBJ_FlapValue", OBJ_FlapValue);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Penstock"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Penstock", OBJ_Penstock);
            		}  		    
            		    
            if (IsFieldModified("OBJ_HandStop"))		       {
            		    xmlMessage.WriteAttribute("OBJ_HandStop", OBJ_HandStop);
            		}  		    
            		    
            if (IsFieldModified("OBJ_SluiceGate"))		       {
            		    xmlMessage.WriteAttribute("OBJ_SluiceGate", OBJ_SluiceGate);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Weir"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Weir", OBJ_Weir);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Flume"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Flume", OBJ_Flume);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Orifice"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Orifice", OBJ_Orifice);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Throttle"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Throttle", OBJ_Throttle);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Baffle"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Baffle", OBJ_Baffle);
            		}  		    
            		    
            if (IsFieldModified("OBJ_HangWall"))		       {
            		    xmlMessage.WriteAttribute("OBJ_HangWall", OBJ_HangWall);
            		}  		    
            		    
            if (IsFieldModified("OBJ_LandingCount"))		       {
            		    xmlMessage.WriteAttribute("OBJ_LandingCount", OBJ_LandingCount);
            		}  		    
            		    
            if (IsFieldModified("OBJ_LandOwner"))		       {
            		    xmlMessage.WriteAttribute("OBJ_LandOwner", OBJ_LandOwner);
            		}  		    
            		    
            // The only date in the message. It is passed as DateTime? when marked.
            if (IsFieldModified("OBJ_ConstructionDate"))		       {
            		    xmlMessage.WriteAttribute("OBJ_ConstructionDate", OBJ_ConstructionDate);
            		}  		    
            		    
            if (IsFieldModified("OBJ_ConstructionStyle"))		       {
            		    xmlMessage.WriteAttribute("OBJ_ConstructionStyle", OBJ_ConstructionStyle);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Lining"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Lining", OBJ_Lining);
            		}  		    
            		    
            if (IsFieldModified("OBJ_LiningMaterial"))		       {
            		    xmlMessage.WriteAttribute("OBJ_LiningMaterial", OBJ_LiningMaterial);
            		}  		    
            		    
            if (IsFieldModified("OBJ_LiningType"))		       {
            		    xmlMessage.WriteAttribute("OBJ_LiningType", OBJ_LiningType);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Importance"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Importance", OBJ_Importance);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Map"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Map", OBJ_Map);
            		}  		    
            		    
            if (IsFieldModified("OBJ_SubZone"))		       {
            		    xmlMessage.WriteAttribute("OBJ_SubZone", OBJ_SubZone);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Size3"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Size3", OBJ_Size3);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Size4"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Size4", OBJ_Size4);
            		}  		    
            		    
            if (IsFieldModified("OBJ_SurfaceInflow"))		       {
            		    xmlMessage.WriteAttribute("OBJ_SurfaceInflow", OBJ_SurfaceInflow);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Protection"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Protection", OBJ_Protection);
            		}  		    
            		    
            if (IsFieldModified("OBJ_OldKey"))		       {
            		    xmlMessage.WriteAttribute("OBJ_OldKey", OBJ_OldKey);
            		}  		    
            		    
            if (IsFieldModified("OBJ_PriorityRegister"))		       {
            		    xmlMessage.WriteAttribute("OBJ_PriorityRegister", OBJ_PriorityRegister);
            		}  		    
            		    
            if (IsFieldModified("OBJ_ConnectionType"))		       {
            		    xmlMessage.WriteAttribute("OBJ_ConnectionType", OBJ_ConnectionType);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Drainage"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Drainage", OBJ_Drainage);
            		}  		    
            		    
            if (IsFieldModified("OBJ_State"))		       {
            		    xmlMessage.WriteAttribute("OBJ_State", OBJ_State);
            		}  		    
            		    
            if (IsFieldModified("OBJ_ProtectionArea"))		       {
            		    xmlMessage.WriteAttribute("OBJ_ProtectionArea", OBJ_ProtectionArea);
            		}  		    
            		    
            if (IsFieldModified("OBJ_WasteWaterType"))		       {
            		    xmlMessage.WriteAttribute("OBJ_WasteWaterType", OBJ_WasteWaterType);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Geo_PositionAccuracy"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Geo_PositionAccuracy", OBJ_Geo_PositionAccuracy);
            		}  		    
            		    
            if (IsFieldModified("OBJ_Geo_HeightAccuracy"))		       {
            		    xmlMessage.WriteAttribute("OBJ_Geo_HeightAccuracy", OBJ_Geo_HeightAccuracy);
            		}  		    
            		    
            // Example: after IsImported = true and then OBJ_Key = "N-17", a call writes RN, then
            // OBJ_Key, then IsImported. The output follows the order of these blocks, not the
            // order of the assignments.
            if (IsFieldModified("IsImported"))		       {
            		    xmlMessage.WriteAttribute("IsImported", IsImported);
            		}  		    
            		    
            // The last block. A new stored property needs its own block here as well, using the
            // same name string as its setter.
            if (IsFieldModified("ProtectedGeometryChangeSource"))		       {
            		    xmlMessage.WriteAttribute("ProtectedGeometryChangeSource", ProtectedGeometryChangeSource);
            		}  		    
            		    
		}
		
		
        /// <summary>
        /// Reads one named field from an XmlReader. Each case reads a typed value with
        /// ReadContentAs into a local, copies it to the backing field and marks it, so parsed
        /// values count as modified and are sent again by WriteFields. A name with no case is
        /// ignored.
        /// </summary>
        public override void ParseField(string fieldName, XmlReader reader)
        {
        	// A name with no matching case falls through the switch and leaves the node unchanged,
        	// with no mark set. OBJ_PK has no case here.
        	switch(fieldName)
        	{
        		// RN is the one case that assigns a property instead of a field, and it makes no
        		// modified call of its own.
        		case "RN":
{
	// The value is read into a local first because ReadContentAs takes an out argument, and a
	// property cannot be passed as out.
	bool t_RecalculationNeeded;
	ReadContentAs(out t_RecalculationNeeded, reader);
	RecalculationNeeded = t_RecalculationNeeded;
}
break;
        		// Assigns the backing field directly, skipping the OBJ_Project_FK setter, then
        		// calls modified by hand with the same name the setter uses, so the end state
        		// matches a property write.
        		case "OBJ_Project_FK":
{
	Guid t_OBJ_Project_FK;
	ReadContentAs(out t_OBJ_Project_FK, reader);
	m_OBJ_Project_FK = t_OBJ_Project_FK;
	this.modified("OBJ_Project_FK");
    }
break;
        		case "OBJ_Key":
{
	string t_OBJ_Key;
	ReadContentAs(out t_OBJ_Key, reader);
	m_OBJ_Key = t_OBJ_Key;
	this.modified("OBJ_Key");
    }
break;
        		case "OBJ_Type":
{
	string t_OBJ_Type;
	ReadContentAs(out t_OBJ_Type, reader);
	m_OBJ_Type = t_OBJ_Type;
	this.modified("OBJ_Type");
    }
break;
        		// The local is decimal?, so whatever ReadContentAs produces, null included, is
        		// stored in the field and marked.
        		case "OBJ_DepthToInvert":
{
	decimal? t_OBJ_DepthToInvert;
	ReadContentAs(out t_OBJ_DepthToInvert, reader);
	m_OBJ_DepthToInvert = t_OBJ_DepthToInvert;
	this.modified("OBJ_DepthToInvert");
    }
break;
        		case "OBJ_Size1":
{
	decimal? t_OBJ_Size1;
	ReadContentAs(out t_OBJ_Size1, reader);
	m_OBJ_Size1 = t_OBJ_Size1;
	this.modified("OBJ_Size1");
    }
break;
        		case "OBJ_Size2":
{
	decimal? t_OBJ_Size2;
	ReadContentAs(out t_OBJ_Size2, reader);
	m_OBJ_Size2 = t_OBJ_Size2;
	this.modified("OBJ_Size2");
    }
break;
        		case "OBJ_Shape_WKT":
{
	string t_OBJ_Shape_WKT;
	ReadContentAs(out t_OBJ_Shape_WKT, reader);
	m_OBJ_Shape_WKT = t_OBJ_Shape_WKT;
	this.modified("OBJ_Shape_WKT");
    }
break;
        		// The imported geometry is read and marked apart from OBJ_Shape_WKT, so a message
        		// carrying only one of the two changes only that one.
        		case "ImportedShapeWkt":
{
	string t_ImportedShapeWkt;
	ReadContentAs(out t_ImportedShapeWkt, reader);
	m_ImportedShapeWkt = t_ImportedShapeWkt;
	this.modified("ImportedShapeWkt");
    }
break;
        		// The local is a non-nullable bool, so once ReadContentAs returns, this case
        		// always stores true or false.
        		case "NodeEntryZeroPointBottom":
{
	bool t_NodeEntryZeroPointBottom;
	ReadContentAs(out t_NodeEntryZeroPointBottom, reader);
	m_NodeEntryZeroPointBottom = t_NodeEntryZeroPointBottom;
	this.modified("NodeEntryZeroPointBottom");
    }
break;
        		case "NodeObsZeroPointBottom":
{
	bool t_NodeObsZeroPointBottom;
	ReadContentAs(out t_NodeObsZeroPointBottom, reader);
	m_NodeObsZeroPointBottom = t_NodeObsZeroPointBottom;
	this.modified("NodeObsZeroPointBottom");
    }
break;
        		case "OBJ_Material":
{
	string t_OBJ_Material;
	ReadContentAs(out t_OBJ_Material, reader);
	m_OBJ_Material = t_OBJ_Material;
	this.modified("OBJ_Material");
    }
break;
        		case "OBJ_System":
{
	string t_OBJ_System;
	ReadContentAs(out t_OBJ_System, reader);
	m_OBJ_System = t_OBJ_System;
	this.modified("OBJ_System");
    }
break;
        		case "OBJ_Ownership":
{
	string t_OBJ_Ownership;
	ReadContentAs(out t_OBJ_Ownership, reader);
	m_OBJ_Ownership = t_OBJ_Ownership;
	this.modified("OBJ_Ownership");
    }
break;
        		case "OBJ_Usage":
{
	string t_OBJ_Usage;
	ReadContentAs(out t_OBJ_Usage, reader);
	m_OBJ_Usage = t_OBJ_Usage;
	this.modified("OBJ_Usage");
    }
break;
        		case "OBJ_NodeType":
{
	string t_OBJ_NodeType;
	ReadContentAs(out t_OBJ_NodeType, reader);
	m_OBJ_NodeType = t_OBJ_NodeType;
	this.modified("OBJ_NodeType");
    }
break;
        		case "OBJ_Number":
{
	string t_OBJ_Number;
	ReadContentAs(out t_OBJ_Number, reader);
	m_OBJ_Number = t_OBJ_Number;
	this.modified("OBJ_Number");
    }
break;
        		case "OBJ_Spare1":
{
	string t_OBJ_Spare1;
	ReadContentAs(out t_OBJ_Spare1, reader);
	m_OBJ_Spare1 = t_OBJ_Spare1;
	this.modified("OBJ_Spare1");
    }
break;
        		case "OBJ_Spare2":
{
	string t_OBJ_Spare2;
	ReadContentAs(out t_OBJ_Spare2, reader);
	m_OBJ_Spare2 = t_OBJ_Spare2;
	this.modified("OBJ_Spare2");
    }
break;
        		case "OBJ_Spare3":
{
	string t_OBJ_Spare3;
	ReadContentAs(out t_OBJ_Spare3, reader);
	m_OBJ_Spare3 = t_OBJ_Spare3;
	this.modified("OBJ_Spare3");
    }
break;
        		case "OBJ_Spare4":
{
	string t_OBJ_Spare4;
	ReadContentAs(out t_OBJ_Spare4, reader);
	m_OBJ_Spare4 = t_OBJ_Spare4;
	this.modified("OBJ_Spare4");
    }
break;
        		case "OBJ_Spare5":
{
	string t_OBJ_Spare5;
	ReadContentAs(out t_OBJ_Spare5, reader);
	m_OBJ_Spare5 = t_OBJ_Spare5;
	this.modified("OBJ_Spare5");
    }
break;
        		case "OBJ_Spare6":
{
	string t_OBJ_Spare6;
	ReadContentAs(out t_OBJ_Spare6, reader);
	m_OBJ_Spare6 = t_OBJ_Spare6;
	this.modified("OBJ_Spare6");
    }
break;
        		case "OBJ_Spare7":
{
	string t_OBJ_Spare7;
	ReadContentAs(out t_OBJ_Spare7, reader);
	m_OBJ_Spare7 = t_OBJ_Spare7;
	this.modified("OBJ_Spare7");
    }
break;
        		case "OBJ_Spare8":
{
	string t_OBJ_Spare8;
	ReadContentAs(out t_OBJ_Spare8, reader);
	m_OBJ_Spare8 = t_OBJ_Spare8;
	this.modified("OBJ_Spare8");
    }
break;
        		case "OBJ_Spare9":
{
	string t_OBJ_Spare9;
	ReadContentAs(out t_OBJ_Spare9, reader);
	m_OBJ_Spare9 = t_OBJ_Spare9;
	this.modified("OBJ_Spare9");
    }
break;
        		case "OBJ_Spare10":
{
	string t_OBJ_Spare10;
	ReadContentAs(out t_OBJ_Spare10, reader);
	m_OBJ_Spare10 = t_OBJ_Spare10;
	this.modified("OBJ_Spare10");
    }
break;
        		case "OBJ_Memo":
{
	string t_OBJ_Memo;
	ReadContentAs(out t_OBJ_Memo, reader);
	m_OBJ_Memo = t_OBJ_Memo;
	this.modified("OBJ_Memo");
    }
break;
        		case "OBJ_Locality":
{
	string t_OBJ_Locality;
	ReadContentAs(out t_OBJ_Locality, reader);
	m_OBJ_Locality = t_OBJ_Locality;
	this.modified("OBJ_Locality");
    }
break;
        		case "OBJ_Group":
{
	string t_OBJ_Group;
	ReadContentAs(out t_OBJ_Group, reader);
	m_OBJ_Group = t_OBJ_Group;
	this.modified("OBJ_Group");
    }
break;
        		case "OBJ_AssetNumber":
{
	string t_OBJ_AssetNumber;
	ReadContentAs(out t_OBJ_AssetNumber, reader);
	m_OBJ_AssetNumber = t_OBJ_AssetNumber;
	this.modified("OBJ_AssetNumber");
    }
break;
        		case "OBJ_GroupNo":
{
	string t_OBJ_GroupNo;
	ReadContentAs(out t_OBJ_GroupNo, reader);
	m_OBJ_GroupNo = t_OBJ_GroupNo;
	this.modified("OBJ_GroupNo");
    }
break;
        		case "OBJ_Street":
{
	string t_OBJ_Street;
	ReadContentAs(out t_OBJ_Street, reader);
	m_OBJ_Street = t_OBJ_Street;
	this.modified("OBJ_Street");
    }
break;
        		case "OBJ_City":
{
	string t_OBJ_City;
	ReadContentAs(out t_OBJ_City, reader);
	m_OBJ_City = t_OBJ_City;
	this.modified("OBJ_City");
    }
break;
        		case "OBJ_District":
{
	string t_OBJ_District;
	ReadContentAs(out t_OBJ_District, reader);
	m_OBJ_District = t_OBJ_District;
	this.modified("OBJ_District");
    }
break;
        		// Sort order is read into int?. The int alias plays no part in parsing.
        		case "OBJ_SortOrder":
{
	int? t_OBJ_SortOrder;
	ReadContentAs(out t_OBJ_SortOrder, reader);
	m_OBJ_SortOrder = t_OBJ_SortOrder;
	this.modified("OBJ_SortOrder");
    }
break;
        		case "OBJ_NodeID":
{
	string t_OBJ_NodeID;
	ReadContentAs(out t_OBJ_NodeID, reader);
	m_OBJ_NodeID = t_OBJ_NodeID;
	this.modified("OBJ_NodeID");
    }
break;
        		case "OBJ_ProfileState":
{
	string t_OBJ_ProfileState;
	ReadContentAs(out t_OBJ_ProfileState, reader);
	m_OBJ_ProfileState = t_OBJ_ProfileState;
	this.modified("OBJ_ProfileState");
    }
break;
        		case "OBJ_DataState":
{
	string t_OBJ_DataState;
	ReadContentAs(out t_OBJ_DataState, reader);
	m_OBJ_DataState = t_OBJ_DataState;
	this.modified("OBJ_DataState");
    }
break;
        		case "OBJ_NodeInvert":
{
	decimal? t_OBJ_NodeInvert;
	ReadContentAs(out t_OBJ_NodeInvert, reader);
	m_OBJ_NodeInvert = t_OBJ_NodeInvert;
	this.modified("OBJ_NodeInvert");
    }
break;
        		case "OBJ_RouteNumber":
{
	string t_OBJ_RouteNumber;
	ReadContentAs(out t_OBJ_RouteNumber, reader);
	m_OBJ_RouteNumber = t_OBJ_RouteNumber;
	this.modified("OBJ_RouteNumber");
    }
break;
        		case "OBJ_Situation":
{
	string t_OBJ_Situation;
	ReadContentAs(out t_OBJ_Situation, reader);
	m_OBJ_Situation = t_OBJ_Situation;
	this.modified("OBJ_Situation");
    }
break;
        		case "OBJ_Shape":
{
	string t_OBJ_Shape;
	ReadContentAs(out t_OBJ_Shape, reader);
	m_OBJ_Shape = t_OBJ_Shape;
	this.modified("OBJ_Shape");
    }
break;
        		case "OBJ_StepsExist":
{
	string t_OBJ_StepsExist;
	ReadContentAs(out t_OBJ_StepsExist, reader);
	m_OBJ_StepsExist = t_OBJ_StepsExist;
	this.modified("OBJ_StepsExist");
    }
break;
        		case "OBJ_LaddersExist":
{
	string t_OBJ_LaddersExist;
	ReadContentAs(out t_OBJ_LaddersExist, reader);
	m_OBJ_LaddersExist = t_OBJ_LaddersExist;
	this.modified("OBJ_LaddersExist");
    }
break;
        		case "OBJ_Headwall":
{
	string t_OBJ_Headwall;
	ReadContentAs(out t_OBJ_Headwall, reader);
	m_OBJ_Headwall = t_OBJ_Headwall;
	this.modified("OBJ_Headwall");
    }
break;
        		case "OBJ_Screens":
{
	string t_OBJ_Screens;
	ReadContentAs(out t_OBJ_Screens, reader);
	m_OBJ_Screens = t_OBJ_Screens;
	this.modified("OBJ_Screens");
    }
break;
        		case "OBJ_Sign":
{
	string t_OBJ_Sign;
	ReadContentAs(out t_OBJ_Sign, reader);
	m_OBJ_Sign = t_OBJ_Sign;
	this.modified("OBJ_Sign");
    }
break;
        		case "OBJ_Guardrail":
{
	string t_OBJ_Guardrail;
	ReadContentAs(out t_OBJ_Guardrail, reader);
	m_OBJ_Guardrail = t_OBJ_Guardrail;
	this.modified("OBJ_Guardrail");
    }
break;
        		case "OBJ_SafetyChain":
{
	string t_OBJ_SafetyChain;
	ReadContentAs(out t_OBJ_SafetyChain, reader);
	m_OBJ_SafetyChain = t_OBJ_SafetyChain;
	this.modified("OBJ_SafetyChain");
    }
break;
        		case "OBJ_SafetyBar":
{
	string t_OBJ_SafetyBar;
	ReadContentAs(out t_OBJ_SafetyBar, reader);
	m_OBJ_SafetyBar = t_OBJ_SafetyBar;
	this.modified("OBJ_SafetyBar");
    }
break;
        		case "OBJ_Vortex":
{
	string t_OBJ_Vortex;
	ReadContentAs(out t_OBJ_Vortex, reader);
	m_OBJ_Vortex = t_OBJ_Vortex;
	this.modified("OBJ_Vortex");
    }
break;
        		case "OBJ_Vent":
{
	string t_OBJ_Vent;
	ReadContentAs(out t_OBJ_Vent, reader);
	m_OBJ_Vent = t_OBJ_Vent;
	this.modified("OBJ_Vent");
    }
break;
        		case "OBJ_Benching":
{
	string t_OBJ_Benching;
	ReadContentAs(out t_OBJ_Benching, reader);
	m_OBJ_Benching = t_OBJ_Benching;
	this.modified("OBJ_Benching");
    }
break;
        		case "OBJ_Channel":
{
	string t_OBJ_Channel;
	ReadContentAs(out t_OBJ_Channel, reader);
	m_OBJ_Channel = t_OBJ_Channel;
	this.modified("OBJ_Channel");
    }
break;
        		case "OBJ_Trapped":
{
	string t_OBJ_Trapped;
	ReadContentAs(out t_OBJ_Trapped, reader);
	m_OBJ_Trapped = t_OBJ_Trapped;
	this.modified("OBJ_Trapped");
    }
break;
        		case "OBJ_SideEntry":
{
	string t_OBJ_SideEntry;
	ReadContentAs(out t_OBJ_SideEntry, reader);
	m_OBJ_SideEntry = t_OBJ_SideEntry;
	this.modified("OBJ_SideEntry");
    }
break;
        		case "OBJ_Sump":
{
	string t_OBJ_Sump;
	ReadContentAs(out t_OBJ_Sump, reader);
	m_OBJ_Sump = t_OBJ_Sump;
	this.modified("OBJ_Sump");
    }
break;
        		case "OBJ_FlowControl":
{
	string t_OBJ_FlowControl;
	ReadContentAs(out t_OBJ_FlowControl, reader);
	m_OBJ_FlowControl = t_OBJ_FlowControl;
	this.modified("OBJ_FlowControl");
    }
break;
        		case "OBJ_FlapValue":
{
	string t_OBJ_FlapValue;
	ReadContentAs(out t_OBJ_FlapValue, reader);
	m_OBJ_FlapValue = t_OBJ_FlapValue;
	this.modified("OBJ_FlapValue");
    }
break;
        		case "OBJ_Penstock":
{
	string t_OBJ_Penstock;
	ReadContentAs(out t_OBJ_Penstock, reader);
	m_OBJ_Penstock = t_OBJ_Penstock;
	this.modified("OBJ_Penstock");
    }
break;
        		case "OBJ_HandStop":
{
	string t_OBJ_HandStop;
	ReadContentAs(out t_OBJ_HandStop, reader);
	m_OBJ_HandStop = t_OBJ_HandStop;
	this.modified("OBJ_HandStop");
    }
break;
        		case "OBJ_SluiceGate":
{
	string t_OBJ_SluiceGate;
	ReadContentAs(out t_OBJ_SluiceGate, reader);
	m_OBJ_SluiceGate = t_OBJ_SluiceGate;
	this.modified("OBJ_SluiceGate");
    }
break;
        		case "OBJ_Weir":
{
	string t_OBJ_Weir;
	ReadContentAs(out t_OBJ_Weir, reader);
	m_OBJ_Weir = t_OBJ_Weir;
	this.modified("OBJ_Weir");
    }
break;
        		case "OBJ_Flume":
{
	string t_OBJ_Flume;
	ReadContentAs(out t_OBJ_Flume, reader);
	m_OBJ_Flume = t_OBJ_Flume;
	this.modified("OBJ_Flume");
    }
break;
        		case "OBJ_Orifice":
{
	string t_OBJ_Orifice;
	ReadContentAs(out t_OBJ_Orifice, reader);
	m_OBJ_Orifice = t_OBJ_Orifice;
	this.modified("OBJ_Orifice");
    }
break;
        		case "OBJ_Throttle":
{
	string t_OBJ_Throttle;
	ReadContentAs(out t_OBJ_Throttle, reader);
	m_OBJ_Throttle = t_OBJ_Throttle;
	this.modified("OBJ_Throttle");
    }
break;
        		case "OBJ_Baffle":
{
	string t_OBJ_Baffle;
	ReadContentAs(out t_OBJ_Baffle, reader);
	m_OBJ_Baffle = t_OBJ_Baffle;
	this.modified("OBJ_Baffle");
    }
break;
        		case "OBJ_HangWall":
{
	string t_OBJ_HangWall;
	ReadContentAs(out t_OBJ_HangWall, reader);
	m_OBJ_HangWall = t_OBJ_HangWall;
	this.modified("OBJ_HangWall");
    }
break;
        		case "OBJ_LandingCount":
{
	int? t_OBJ_LandingCount;
	ReadContentAs(out t_OBJ_LandingCount, reader);
	m_OBJ_LandingCount = t_OBJ_LandingCount;
	this.modified("OBJ_LandingCount");
    }
break;
        		case "OBJ_LandOwner":
{
	string t_OBJ_LandOwner;
	ReadContentAs(out t_OBJ_LandOwner, reader);
	m_OBJ_LandOwner = t_OBJ_LandOwner;
	this.modified("OBJ_LandOwner");
    }
break;
        		// Read as DateTime? and stored as it is. No time zone or format handling happens
        		// in this class.
        		case "OBJ_ConstructionDate":
{
	DateTime? t_OBJ_ConstructionDate;
	ReadContentAs(out t_OBJ_ConstructionDate, reader);
	m_OBJ_ConstructionDate = t_OBJ_ConstructionDate;
	this.modified("OBJ_ConstructionDate");
    }
break;
        		case "OBJ_ConstructionStyle":
{
	string t_OBJ_ConstructionStyle;
	ReadContentAs(out t_OBJ_ConstructionStyle, reader);
	m_OBJ_ConstructionStyle = t_OBJ_ConstructionStyle;
	this.modified("OBJ_ConstructionStyle");
    }
break;
        		case "OBJ_Lining":
{
	string t_OBJ_Lining;
	ReadContentAs(out t_OBJ_Lining, reader);
	m_OBJ_Lining = t_OBJ_Lining;
	this.modified("OBJ_Lining");
    }
break;
        		case "OBJ_LiningMaterial":
{
	string t_OBJ_LiningMaterial;
	ReadContentAs(out t_OBJ_LiningMaterial, reader);
	m_OBJ_LiningMaterial = t_OBJ_LiningMaterial;
	this.modified("OBJ_LiningMaterial");
    }
break;
        		case "OBJ_LiningType":
{
	string t_OBJ_LiningType;
	ReadContentAs(out t_OBJ_LiningType, reader);
	m_OBJ_LiningType = t_OBJ_LiningType;
	this.modified("OBJ_LiningType");
    }
break;
        		case "OBJ_Importance":
{
	string t_OBJ_Importance;
	ReadContentAs(out t_OBJ_Importance, reader);
	m_OBJ_Importance = t_OBJ_Importance;
	this.modified("OBJ_Importance");
    }
break;
        		case "OBJ_Map":
{
	string t_OBJ_Map;
	ReadContentAs(out t_OBJ_Map, reader);
	m_OBJ_Map = t_OBJ_Map;
	this.modified("OBJ_Map");
    }
break;
        		case "OBJ_SubZone":
{
	string t_OBJ_SubZone;
	ReadContentAs(out t_OBJ_SubZone, reader);
	m_OBJ_SubZone = t_OBJ_SubZone;
	this.modified("OBJ_SubZone");
    }
break;
        		case "OBJ_Size3":
{
	decimal? t_OBJ_Size3;
	ReadContentAs(out t_OBJ_Size3, reader);
	m_OBJ_Size3 = t_OBJ_Size3;
	this.modified("OBJ_Size3");
    }
break;
        		case "OBJ_Size4":
{
	decimal? t_OBJ_Size4;
	ReadContentAs(out t_OBJ_Size4, reader);
	m_OBJ_Size4 = t_OBJ_Size4;
	this.modified("OBJ_Size4");
    }
break;
        		case "OBJ_SurfaceInflow":
{
	string t_OBJ_SurfaceInflow;
	ReadContentAs(out t_OBJ_SurfaceInflow, reader);
	m_OBJ_SurfaceInflow = t_OBJ_SurfaceInflow;
	this.modified("OBJ_SurfaceInflow");
    }
break;
        		case "OBJ_Protection":
{
	string t_OBJ_Protection;
	ReadContentAs(out t_OBJ_Protection, reader);
	m_OBJ_Protection = t_OBJ_Protection;
	this.modified("OBJ_Protection");
    }
break;
        		case "OBJ_OldKey":
{
	string t_OBJ_OldKey;
	ReadContentAs(out t_OBJ_OldKey, reader);
	m_OBJ_OldKey = t_OBJ_OldKey;
	this.modified("OBJ_OldKey");
    }
break;
        		case "OBJ_PriorityRegister":
{
	string t_OBJ_PriorityRegister;
	ReadContentAs(out t_OBJ_PriorityRegister, reader);
	m_OBJ_PriorityRegister = t_OBJ_PriorityRegister;
	this.modified("OBJ_PriorityRegister");
    }
break;
        		case "OBJ_ConnectionType":
{
	string t_OBJ_ConnectionType;
	ReadContentAs(out t_OBJ_ConnectionType, reader);
	m_OBJ_ConnectionType = t_OBJ_ConnectionType;
	this.modified("OBJ_ConnectionType");
    }
break;
        		case "OBJ_Drainage":
{
	string t_OBJ_Drainage;
	ReadContentAs(out t_OBJ_Drainage, reader);
	m_OBJ_Drainage = t_OBJ_Drainage;
	this.modified("OBJ_Drainage");
    }
break;
        		case "OBJ_State":
{
	string t_OBJ_State;
	ReadContentAs(out t_OBJ_State, reader);
	m_OBJ_State = t_OBJ_State;
	this.modified("OBJ_State");
    }
break;
        		case "OBJ_ProtectionArea":
{
	string t_OBJ_ProtectionArea;
	ReadContentAs(out t_OBJ_ProtectionArea, reader);
	m_OBJ_ProtectionArea = t_OBJ_ProtectionArea;
	this.modified("OBJ_ProtectionArea");
    }
break;
        		case "OBJ_WasteWaterType":
{
	string t_OBJ_WasteWaterType;
	ReadContentAs(out t_OBJ_WasteWaterType, reader);
	m_OBJ_WasteWaterType = t_OBJ_WasteWaterType;
	this.modified("OBJ_WasteWaterType");
    }
break;
        		case "OBJ_Geo_PositionAccuracy":
{
	string t_OBJ_Geo_PositionAccuracy;
	ReadContentAs(out t_OBJ_Geo_PositionAccuracy, reader);
	m_OBJ_Geo_PositionAccuracy = t_OBJ_Geo_PositionAccuracy;
	this.modified("OBJ_Geo_PositionAccuracy");
    }
break;
        		case "OBJ_Geo_HeightAccuracy":
{
	string t_OBJ_Geo_HeightAccuracy;
	ReadContentAs(out t_OBJ_Geo_HeightAccuracy, reader);
	m_OBJ_Geo_HeightAccuracy = t_OBJ_Geo_HeightAccuracy;
	this.modified("OBJ_Geo_HeightAccuracy");
    }
break;
        		// Parsed flags go straight to m_IsImported. The property setter is not involved,
        		// but the mark recorded is the same one the setter would record.
        		case "IsImported":
{
	bool t_IsImported;
	ReadContentAs(out t_IsImported, reader);
	m_IsImported = t_IsImported;
	this.modified("IsImported");
    }
break;
        		// The last case. Every stored property added later needs a case here whose local
        		// has the same type as its field.
        		case "ProtectedGeometryChangeSource":
{
	string t_ProtectedGeometryChangeSource;
	ReadContentAs(out t_ProtectedGeometryChangeSource, reader);
	m_ProtectedGeometryChangeSource = t_ProtectedGeometryChangeSource;
	this.modified("ProtectedGeometryChangeSource");
}
break;
        	}
        
        }
		
		/// <summary>
		/// The same switch as the XmlReader overload, but each value comes from an already
		/// extracted string through ReadContentAs(out T, string). The two overloads need the same
		/// cases, or a field would be parsed from one source and ignored from the other.
		/// </summary>
		public override void ParseField(string fieldName, string content)
        {
        	switch(fieldName)
        	{
        		// RN again goes through the RecalculationNeeded property, with no explicit
        		// modified call.
        		case "RN":
{
	bool t_RecalculationNeeded;
	ReadContentAs(out t_RecalculationNeeded, content);
	RecalculationNeeded = t_RecalculationNeeded;
}
break;
        		// The string overload of ReadContentAs turns the text into a Guid. This class only
        		// stores the result and marks it.
        		case "OBJ_Project_FK":
{
	Guid t_OBJ_Project_FK;
	ReadContentAs(out t_OBJ_Project_FK, content);
	m_OBJ_Project_FK = t_OBJ_Project_FK;
	this.modified("OBJ_Project_FK");
    }
break;
        		case "OBJ_Key":
{
	string t_OBJ_Key;
	ReadContentAs(out t_OBJ_Key, content);
	m_OBJ_Key = t_OBJ_Key;
	this.modified("OBJ_Key");
    }
break;
        		case "OBJ_Type":
{
	string t_OBJ_Type;
	ReadContentAs(out t_OBJ_Type, content);
	m_OBJ_Type = t_OBJ_Type;
	this.modified("OBJ_Type");
    }
break;
        		// Example: text read into decimal? is stored in m_OBJ_DepthToInvert and marked, so
        		// the height alias afterwards returns the same value converted to double?.
        		case "OBJ_DepthToInvert":
{
	decimal? t_OBJ_DepthToInvert;
	ReadContentAs(out t_OBJ_DepthToInvert, content);
	m_OBJ_DepthToInvert = t_OBJ_DepthToInvert;
	this.modified("OBJ_DepthToInvert");
    }
break;
        		case "OBJ_Size1":
{
	decimal? t_OBJ_Size1;
	ReadContentAs(out t_OBJ_Size1, content);
	m_OBJ_Size1 = t_OBJ_Size1;
	this.modified("OBJ_Size1");
    }
break;
        		case "OBJ_Size2":
{
	decimal? t_OBJ_Size2;
	ReadContentAs(out t_OBJ_Size2, content);
	m_OBJ_Size2 = t_OBJ_Size2;
	this.modified("OBJ_Size2");
    }
break;
        		case "OBJ_Shape_WKT":
{
	string t_OBJ_Shape_WKT;
	ReadContentAs(out t_OBJ_Shape_WKT, content);
	m_OBJ_Shape_WKT = t_OBJ_Shape_WKT;
	this.modified("OBJ_Shape_WKT");
    }
break;
        		case "ImportedShapeWkt":
{
	string t_ImportedShapeWkt;
	ReadContentAs(out t_ImportedShapeWkt, content);
	m_ImportedShapeWkt = t_ImportedShapeWkt;
	this.modified("ImportedShapeWkt");
    }
break;
        		case "NodeEntryZeroPointBottom":
{
	bool t_NodeEntryZeroPointBottom;
	ReadContentAs(out t_NodeEntryZeroPointBottom, content);
	m_NodeEntryZeroPointBottom = t_NodeEntryZeroPointBottom;
	this.modified("NodeEntryZeroPointBottom");
    }
break;
        		case "NodeObsZeroPointBottom":
{
	bool t_NodeObsZeroPointBottom;
	ReadContentAs(out t_NodeObsZeroPointBottom, content);
	m_NodeObsZeroPointBottom = t_NodeObsZeroPointBottom;
	this.modified("NodeObsZeroPointBottom");
    }
break;
        		case "OBJ_Material":
{
	string t_OBJ_Material;
	ReadContentAs(out t_OBJ_Material, content);
	m_OBJ_Material = t_OBJ_Material;
	this.modified("OBJ_Material");
    }
break;
        		case "OBJ_System":
{
	string t_OBJ_System;
	ReadContentAs(out t_OBJ_System, content);
	m_OBJ_System = t_OBJ_System;
	this.modified("OBJ_System");
    }
break;
        		case "OBJ_Ownership":
{
	string t_OBJ_Ownership;
	ReadContentAs(out t_OBJ_Ownership, content);
	m_OBJ_Ownership = t_OBJ_Ownership;
	this.modified("OBJ_Ownership");
    }
break;
        		case "OBJ_Usage":
{
	string t_OBJ_Usage;
	ReadContentAs(out t_OBJ_Usage, content);
	m_OBJ_Usage = t_OBJ_Usage;
	this.modified("OBJ_Usage");
    }
break;
        		case "OBJ_NodeType":
{
	string t_OBJ_NodeType;
	ReadContentAs(out t_OBJ_NodeType, content);
	m_OBJ_NodeType = t_OBJ_NodeType;
	this.modified("OBJ_NodeType");
    }
break;
        		case "OBJ_Number":
{
	string t_OBJ_Number;
	ReadContentAs(out t_OBJ_Number, content);
	m_OBJ_Number = t_OBJ_Number;
	this.modified("OBJ_Number");
    }
break;
        		case "OBJ_Spare1":
{
	string t_OBJ_Spare1;
	ReadContentAs(out t_OBJ_Spare1, content);
	m_OBJ_Spare1 = t_OBJ_Spare1;
	this.modified("OBJ_Spare1");
    }
break;
        		case "OBJ_Spare2":
{
	string t_OBJ_Spare2;
	ReadContentAs(out t_OBJ_Spare2, content);
	m_OBJ_Spare2 = t_OBJ_Spare2;
	this.modified("OBJ_Spare2");
    }
break;
        		case "OBJ_Spare3":
{
	string t_OBJ_Spare3;
	ReadContentAs(out t_OBJ_Spare3, content);
	m_OBJ_Spare3 = t_OBJ_Spare3;
	this.modified("OBJ_Spare3");
    }
break;
        		case "OBJ_Spare4":
{
	string t_OBJ_Spare4;
	ReadContentAs(out t_OBJ_Spare4, content);
	m_OBJ_Spare4 = t_OBJ_Spare4;
	this.modified("OBJ_Spare4");
    }
break;
        		case "OBJ_Spare5":
{
	string t_OBJ_Spare5;
	ReadContentAs(out t_OBJ_Spare5, content);
	m_OBJ_Spare5 = t_OBJ_Spare5;
	this.modified("OBJ_Spare5");
    }
break;
        		case "OBJ_Spare6":
{
	string t_OBJ_Spare6;
	ReadContentAs(out t_OBJ_Spare6, content);
	m_OBJ_Spare6 = t_OBJ_Spare6;
	this.modified("OBJ_Spare6");
    }
break;
        		case "OBJ_Spare7":
{
	string t_OBJ_Spare7;
	ReadContentAs(out t_OBJ_Spare7, content);
	m_OBJ_Spare7 = t_OBJ_Spare7;
	this.modified("OBJ_Spare7");
    }
break;
        		case "OBJ_Spare8":
{
	string t_OBJ_Spare8;
	ReadContentAs(out t_OBJ_Spare8, content);
	m_OBJ_Spare8 = t_OBJ_Spare8;
	this.modified("OBJ_Spare8");
    }
break;
        		case "OBJ_Spare9":
{
	string t_OBJ_Spare9;
	ReadContentAs(out t_OBJ_Spare9, content);
	m_OBJ_Spare9 = t_OBJ_Spare9;
	this.modified("OBJ_Spare9");
    }
break;
        		case "OBJ_Spare10":
{
	string t_OBJ_Spare10;
	ReadContentAs(out t_OBJ_Spare10, content);
	m_OBJ_Spare10 = t_OBJ_Spare10;
	this.modified("OBJ_Spare10");
    }
break;
        		case "OBJ_Memo":
{
	string t_OBJ_Memo;
	ReadContentAs(out t_OBJ_Memo, content);
	m_OBJ_Memo = t_OBJ_Memo;
	this.modified("OBJ_Memo");
    }
break;
        		case "OBJ_Locality":
{
	string t_OBJ_Locality;
	ReadContentAs(out t_OBJ_Locality, content);
	m_OBJ_Locality = t_OBJ_Locality;
	this.modified("OBJ_Locality");
    }
break;
        		case "OBJ_Group":
{
	string t_OBJ_Group;
	ReadContentAs(out t_OBJ_Group, content);
	m_OBJ_Group = t_OBJ_Group;
	this.modified("OBJ_Group");
    }
break;
        		case "OBJ_AssetNumber":
{
	string t_OBJ_AssetNumber;
	ReadContentAs(out t_OBJ_AssetNumber, content);
	m_OBJ_AssetNumber = t_OBJ_AssetNumber;
	this.modified("OBJ_AssetNumber");
    }
break;
        		case "OBJ_GroupNo":
{
	string t_OBJ_GroupNo;
	ReadContentAs(out t_OBJ_GroupNo, content);
	m_OBJ_GroupNo = t_OBJ_GroupNo;
	this.modified("OBJ_GroupNo");
    }
break;
        		case "OBJ_Street":
{
	string t_OBJ_Street;
	ReadContentAs(out t_OBJ_Street, content);
	m_OBJ_Street = t_OBJ_Street;
	this.modified("OBJ_Street");
    }
break;
        		case "OBJ_City":
{
	string t_OBJ_City;
	ReadContentAs(out t_OBJ_City, content);
	m_OBJ_City = t_OBJ_City;
	this.modified("OBJ_City");
    }
break;
        		case "OBJ_District":
{
	string t_OBJ_District;
	ReadContentAs(out t_OBJ_District, content);
	m_OBJ_District = t_OBJ_District;
	this.modified("OBJ_District");
    }
break;
        		// Sort order is parsed into int?. The sortOrder alias then returns it through
        		// to_int.
        		case "OBJ_SortOrder":
{
	int? t_OBJ_SortOrder;
	ReadContentAs(out t_OBJ_SortOrder, content);
	m_OBJ_SortOrder = t_OBJ_SortOrder;
	this.modified("OBJ_SortOrder");
    }
break;
        		case "OBJ_NodeID":
{
	string t_OBJ_NodeID;
	ReadContentAs(out t_OBJ_NodeID, content);
	m_OBJ_NodeID = t_OBJ_NodeID;
	this.modified("OBJ_NodeID");
    }
break;
        		case "OBJ_ProfileState":
{
	string t_OBJ_ProfileState;
	ReadContentAs(out t_OBJ_ProfileState, content);
	m_OBJ_ProfileState = t_OBJ_ProfileState;
	this.modified("OBJ_ProfileState");
    }
break;
        		case "OBJ_DataState":
{
	string t_OBJ_DataState;
	ReadContentAs(out t_OBJ_DataState, content);
	m_OBJ_DataState = t_OBJ_DataState;
	this.modified("OBJ_DataState");
    }
break;
        		case "OBJ_NodeInvert":
{
	decimal? t_OBJ_NodeInvert;
	ReadContentAs(out t_OBJ_NodeInvert, content);
	m_OBJ_NodeInvert = t_OBJ_NodeInvert;
	this.modified("OBJ_NodeInvert");
    }
break;
        		case "OBJ_RouteNumber":
{
	string t_OBJ_RouteNumber;
	ReadContentAs(out t_OBJ_RouteNumber, content);
	m_OBJ_RouteNumber = t_OBJ_RouteNumber;
	this.modified("OBJ_RouteNumber");
    }
break;
        		case "OBJ_Situation":
{
	string t_OBJ_Situation;
	ReadContentAs(out t_OBJ_Situation, content);
	m_OBJ_Situation = t_OBJ_Situation;
	this.modified("OBJ_Situation");
    }
break;
        		case "OBJ_Shape":
{
	string t_OBJ_Shape;
	ReadContentAs(out t_OBJ_Shape, content);
	m_OBJ_Shape = t_OBJ_Shape;
	this.modified("OBJ_Shape");
    }
break;
        		case "OBJ_StepsExist":
{
	string t_OBJ_StepsExist;
	ReadContentAs(out t_OBJ_StepsExist, content);
	m_OBJ_StepsExist = t_OBJ_StepsExist;
	this.modified("OBJ_StepsExist");
    }
break;
        		case "OBJ_LaddersExist":
{
	string t_OBJ_LaddersExist;
	ReadContentAs(out t_OBJ_LaddersExist, content);
	m_OBJ_LaddersExist = t_OBJ_LaddersExist;
	this.modified("OBJ_LaddersExist");
    }
break;
        		case "OBJ_Headwall":
{
	string t_OBJ_Headwall;
	ReadContentAs(out t_OBJ_Headwall, content);
	m_OBJ_Headwall = t_OBJ_Headwall;
	this.modified("OBJ_Headwall");
    }
break;
        		case "OBJ_Screens":
{
	string t_OBJ_Screens;
	ReadContentAs(out t_OBJ_Screens, content);
	m_OBJ_Screens = t_OBJ_Screens;
	this.modified("OBJ_Screens");
    }
break;
        		case "OBJ_Sign":
{
	string t_OBJ_Sign;
	ReadContentAs(out t_OBJ_Sign, content);
	m_OBJ_Sign = t_OBJ_Sign;
	this.modified("OBJ_Sign");
    }
break;
        		case "OBJ_Guardrail":
{
	string t_OBJ_Guardrail;
	ReadContentAs(out t_OBJ_Guardrail, content);
	m_OBJ_Guardrail = t_OBJ_Guardrail;
	this.modified("OBJ_Guardrail");
    }
break;
        		case "OBJ_SafetyChain":
{
	string t_OBJ_SafetyChain;
	ReadContentAs(out t_OBJ_SafetyChain, content);
	m_OBJ_SafetyChain = t_OBJ_SafetyChain;
	this.modified("OBJ_SafetyChain");
    }
break;
        		case "OBJ_SafetyBar":
{
	string t_OBJ_SafetyBar;
	ReadContentAs(out t_OBJ_SafetyBar, content);
	m_OBJ_SafetyBar = t_OBJ_SafetyBar;
	this.modified("OBJ_SafetyBar");
    }
break;
        		case "OBJ_Vortex":
{
	string t_OBJ_Vortex;
	ReadContentAs(out t_OBJ_Vortex, content);
	m_OBJ_Vortex = t_OBJ_Vortex;
	this.modified("OBJ_Vortex");
    }
break;
        		case "OBJ_Vent":
{
	string t_OBJ_Vent;
	ReadContentAs(out t_OBJ_Vent, content);
	m_OBJ_Vent = t_OBJ_Vent;
	this.modified("OBJ_Vent");
    }
break;
        		case "OBJ_Benching":
{
	string t_OBJ_Benching;
	ReadContentAs(out t_OBJ_Benching, content);
	m_OBJ_Benching = t_OBJ_Benching;
	this.modified("OBJ_Benching");
    }
break;
        		case "OBJ_Channel":
{
	string t_OBJ_Channel;
	ReadContentAs(out t_OBJ_Channel, content);
	m_OBJ_Channel = t_OBJ_Channel;
	this.modified("OBJ_Channel");
    }
break;
        		case "OBJ_Trapped":
{
	string t_OBJ_Trapped;
	ReadContentAs(out t_OBJ_Trapped, content);
	m_OBJ_Trapped = t_OBJ_Trapped;
	this.modified("OBJ_Trapped");
    }
break;
        		case "OBJ_SideEntry":
{
	string t_OBJ_SideEntry;
	ReadContentAs(out t_OBJ_SideEntry, content);
	m_OBJ_SideEntry = t_OBJ_SideEntry;
	this.modified("OBJ_SideEntry");
    }
break;
        		case "OBJ_Sump":
{
	string t_OBJ_Sump;
	ReadContentAs(out t_OBJ_Sump, content);
	m_OBJ_Sump = t_OBJ_Sump;
	this.modified("OBJ_Sump");
    }
break;
        		case "OBJ_FlowControl":
{
	string t_OBJ_FlowControl;
	ReadContentAs(out t_OBJ_FlowControl, content);
	m_OBJ_FlowControl = t_OBJ_FlowControl;
	this.modified("OBJ_FlowControl");
    }
break;
        		case "OBJ_FlapValue":
{
	string t_OBJ_FlapValue;
	ReadContentAs(out t_OBJ_FlapValue, content);
	m_OBJ_FlapValue = t_OBJ_FlapValue;
	this.modified("OBJ_FlapValue");
    }
break;
        		case "OBJ_Penstock":
{
	string t_OBJ_Penstock;
	ReadContentAs(out t_OBJ_Penstock, content);
	m_OBJ_Penstock = t_OBJ_Penstock;
	this.modified("OBJ_Penstock");
    }
break;
        		case "OBJ_HandStop":
{
	string t_OBJ_HandStop;
	ReadContentAs(out t_OBJ_HandStop, content);
	m_OBJ_HandStop = t_OBJ_HandStop;
	this.modified("OBJ_HandStop");
    }
break;
        		case "OBJ_SluiceGate":
{
	string t_OBJ_SluiceGate;
	ReadContentAs(out t_OBJ_SluiceGate, content);
	m_OBJ_SluiceGate = t_OBJ_SluiceGate;
	this.modified("OBJ_SluiceGate");
    }
break;
        		case "OBJ_Weir":
{
	string t_OBJ_Weir;
	ReadContentAs(out t_OBJ_Weir, content);
	m_OBJ_Weir = t_OBJ_Weir;
	this.modified("OBJ_Weir");
    }
break;
        		case "OBJ_Flume":
{
	string t_OBJ_Flume;
	ReadContentAs(out t_OBJ_Flume, content);
	m_OBJ_Flume = t_OBJ_Flume;
	this.modified("OBJ_Flume");
    }
break;
        		case "OBJ_Orifice":
{
	string t_OBJ_Orifice;
	ReadContentAs(out t_OBJ_Orifice, content);
	m_OBJ_Orifice = t_OBJ_Orifice;
	this.modified("OBJ_Orifice");
    }
break;
        		case "OBJ_Throttle":
{
	string t_OBJ_Throttle;
	ReadContentAs(out t_OBJ_Throttle, content);
	m_OBJ_Throttle = t_OBJ_Throttle;
	this.modified("OBJ_Throttle");
    }
break;
        		case "OBJ_Baffle":
{
	string t_OBJ_Baffle;
	ReadContentAs(out t_OBJ_Baffle, content);
	m_OBJ_Baffle = t_OBJ_Baffle;
	this.modified("OBJ_Baffle");
    }
break;
        		case "OBJ_HangWall":
{
	string t_OBJ_HangWall;
	ReadContentAs(out t_OBJ_HangWall, content);
	m_OBJ_HangWall = t_OBJ_HangWall;
	this.modified("OBJ_HangWall");
    }
break;
        		case "OBJ_LandingCount":
{
	int? t_OBJ_LandingCount;
	ReadContentAs(out t_OBJ_LandingCount, content);
	m_OBJ_LandingCount = t_OBJ_LandingCount;
	this.modified("OBJ_LandingCount");
    }
break;
        		case "OBJ_LandOwner":
{
	string t_OBJ_LandOwner;
	ReadContentAs(out t_OBJ_LandOwner, content);
	m_OBJ_LandOwner = t_OBJ_LandOwner;
	this.modified("OBJ_LandOwner");
    }
break;
        		// Handled the same way as the DateTime? case in the reader overload.
        		case "OBJ_ConstructionDate":
{
	DateTime? t_OBJ_ConstructionDate;
	ReadContentAs(out t_OBJ_ConstructionDate, content);
	m_OBJ_ConstructionDate = t_OBJ_ConstructionDate;
	this.modified("OBJ_ConstructionDate");
    }
break;
        		case "OBJ_ConstructionStyle":
{
	string t_OBJ_ConstructionStyle;
	ReadContentAs(out t_OBJ_ConstructionStyle, content);
	m_OBJ_ConstructionStyle = t_OBJ_ConstructionStyle;
	this.modified("OBJ_ConstructionStyle");
    }
break;
        		case "OBJ_Lining":
{
	string t_OBJ_Lining;
	ReadContentAs(out t_OBJ_Lining, content);
	m_OBJ_Lining = t_OBJ_Lining;
	this.modified("OBJ_Lining");
    }
break;
        		case "OBJ_LiningMaterial":
{
	string t_OBJ_LiningMaterial;
	ReadContentAs(out t_OBJ_LiningMaterial, content);
	m_OBJ_LiningMaterial = t_OBJ_LiningMaterial;
	this.modified("OBJ_LiningMaterial");
    }
break;
        		case "OBJ_LiningType":
{
	string t_OBJ_LiningType;
	ReadContentAs(out t_OBJ_LiningType, content);
	m_OBJ_LiningType = t_OBJ_LiningType;
	this.modified("OBJ_LiningType");
    }
break;
        		case "OBJ_Importance":
{
	string t_OBJ_Importance;
	ReadContentAs(out t_OBJ_Importance, content);
	m_OBJ_Importance = t_OBJ_Importance;
	this.modified("OBJ_Importance");
    }
break;
        		case "OBJ_Map":
{
	string t_OBJ_Map;
	ReadContentAs(out t_OBJ_Map, content);
	m_OBJ_Map = t_OBJ_Map;
	this.modified("OBJ_Map");
    }
break;
        		case "OBJ_SubZone":
{
	string t_OBJ_SubZone;
	ReadContentAs(out t_OBJ_SubZone, content);
	m_OBJ_SubZone = t_OBJ_SubZone;
	this.modified("OBJ_SubZone");
    }
break;
        		case "OBJ_Size3":
{
	decimal? t_OBJ_Size3;
	ReadContentAs(out t_OBJ_Size3, content);
	m_OBJ_Size3 = t_OBJ_Size3;
	this.modified("OBJ_Size3");
    }
break;
        		case "OBJ_Size4":
{
	decimal? t_OBJ_Size4;
	ReadContentAs(out t_OBJ_Size4, content);
	m_OBJ_Size4 = t_OBJ_Size4;
	this.modified("OBJ_Size4");
    }
break;
        		case "OBJ_SurfaceInflow":
{
	string t_OBJ_SurfaceInflow;
	ReadContentAs(out t_OBJ_SurfaceInflow, content);
	m_OBJ_SurfaceInflow = t_OBJ_SurfaceInflow;
	this.modified("OBJ_SurfaceInflow");
    }
break;
        		case "OBJ_Protection":
{
	string t_OBJ_Protection;
	ReadContentAs(out t_OBJ_Protection, content);
	m_OBJ_Protection = t_OBJ_Protection;
	this.modified("OBJ_Protection");
    }
break;
        		case "OBJ_OldKey":
{
	string t_OBJ_OldKey;
	ReadContentAs(out t_OBJ_OldKey, content);
	m_OBJ_OldKey = t_OBJ_OldKey;
	this.modified("OBJ_OldKey");
    }
break;
        		case "OBJ_PriorityRegister":
{
	string t_OBJ_PriorityRegister;
	ReadContentAs(out t_OBJ_PriorityRegister, content);
	m_OBJ_PriorityRegister = t_OBJ_PriorityRegister;
	this.modified("OBJ_PriorityRegister");
    }
break;
        		case "OBJ_ConnectionType":
{
	string t_OBJ_ConnectionType;
	ReadContentAs(out t_OBJ_ConnectionType, content);
	m_OBJ_ConnectionType = t_OBJ_ConnectionType;
	this.modified("OBJ_ConnectionType");
    }
break;
        		case "OBJ_Drainage":
{
	string t_OBJ_Drainage;
	ReadContentAs(out t_OBJ_Drainage, content);
	m_OBJ_Drainage = t_OBJ_Drainage;
	this.modified("OBJ_Drainage");
    }
break;
        		case "OBJ_State":
{
	string t_OBJ_State;
	ReadContentAs(out t_OBJ_State, content);
	m_OBJ_State = t_OBJ_State;
	this.modified("OBJ_State");
    }
break;
        		case "OBJ_ProtectionArea":
{
	string t_OBJ_ProtectionArea;
	ReadContentAs(out t_OBJ_ProtectionArea, content);
	m_OBJ_ProtectionArea = t_OBJ_ProtectionArea;
	this.modified("OBJ_ProtectionArea");
    }
break;
        		case "OBJ_WasteWaterType":
{
	string t_OBJ_WasteWaterType;
	ReadContentAs(out t_OBJ_WasteWaterType, content);
	m_OBJ_WasteWaterType = t_OBJ_WasteWaterType;
	this.modified("OBJ_WasteWaterType");
    }
break;
        		case "OBJ_Geo_PositionAccuracy":
{
	string t_OBJ_Geo_PositionAccuracy;
	ReadContentAs(out t_OBJ_Geo_PositionAccuracy, content);
	m_OBJ_Geo_PositionAccuracy = t_OBJ_Geo_PositionAccuracy;
	this.modified("OBJ_Geo_PositionAccuracy");
    }
break;
        		case "OBJ_Geo_HeightAccuracy":
{
	string t_OBJ_Geo_HeightAccuracy;
	ReadContentAs(out t_OBJ_Geo_HeightAccuracy, content);
	m_OBJ_Geo_HeightAccuracy = t_OBJ_Geo_HeightAccuracy;
	this.modified("OBJ_Geo_HeightAccuracy");
    }
break;
        		case "IsImported":
{
	bool t_IsImported;
	ReadContentAs(out t_IsImported, content);
	m_IsImported = t_IsImported;
	this.modified("IsImported");
    }
break;
        		// The last case of the string overload. A name that matches no case falls out of
        		// the switch with no change.
        		case "ProtectedGeometryChangeSource":
{
	string t_ProtectedGeometryChangeSource;
	ReadContentAs(out t_ProtectedGeometryChangeSource, content);
	m_ProtectedGeometryChangeSource = t_ProtectedGeometryChangeSource;
	this.modified("ProtectedGeometryChangeSource");
}
break;
        	}
        }

        /// <summary>
        /// Returns the geometry text from OBJ_Shape_WKT, the value that SetShape and wkt write.
        /// OBJ_Shape and ImportedShapeWkt are not consulted.
        /// </summary>
        public override string GetShape()
        {
            return this.OBJ_Shape_WKT;
        }

        /// <summary>
        /// Gives name-based access for generic callers. The getter boxes the property value. The
        /// setter converts the incoming object and writes through the property, so the change is
        /// marked, except for OBJ_PK, whose setter sets no mark.
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
	// Matches exact, case-sensitive names: "obj_key" does not match "OBJ_Key" and falls to the
	// default.
	switch (fieldName)
	{
				// OBJ_PK can be read by name here even though WriteFields and both ParseField
				// overloads do not handle it.
				case "OBJ_PK": 
					return OBJ_PK;
				case "OBJ_Project_FK": 
					return OBJ_Project_FK;
				case "OBJ_Key": 
					return OBJ_Key;
				case "OBJ_Type": 
					return OBJ_Type;
				case "OBJ_DepthToInvert": 
					return OBJ_DepthToInvert;
				case "OBJ_Size1": 
					return OBJ_Size1;
				case "OBJ_Size2": 
					return OBJ_Size2;
				// Returns the same geometry string as GetShape, by name.
				case "OBJ_Shape_WKT": 
					return OBJ_Shape_WKT;
				case "ImportedShapeWkt": 
					return ImportedShapeWkt;
				// Bool fields box to a bool object and are never null here. Nullable fields with
				// no value box to null.
				case "NodeEntryZeroPointBottom": 
					return NodeEntryZeroPointBottom;
				case "NodeObsZeroPointBottom": 
					return NodeObsZeroPointBottom;
				case "OBJ_Material": 
					return OBJ_Material;
				case "OBJ_System": 
					return OBJ_System;
				case "OBJ_Ownership": 
					return OBJ_Ownership;
				case "OBJ_Usage": 
					return OBJ_Usage;
				case "OBJ_NodeType": 
					return OBJ_NodeType;
				case "OBJ_Number": 
					return OBJ_Number;
				case "OBJ_Spare1": 
					return OBJ_Spare1;
				case "OBJ_Spare2": 
					return OBJ_Spare2;
				case "OBJ_Spare3": 
					return OBJ_Spare3;
				case "OBJ_Spare4": 
					return OBJ_Spare4;
				case "OBJ_Spare5": 
					return OBJ_Spare5;
				case "OBJ_Spare6": 
					return OBJ_Spare6;
				case "OBJ_Spare7": 
					return OBJ_Spare7;
				case "OBJ_Spare8": 
					return OBJ_Spare8;
				case "OBJ_Spare9": 
					return OBJ_Spare9;
				case "OBJ_Spare10": 
					return OBJ_Spare10;
				case "OBJ_Memo": 
					return OBJ_Memo;
				case "OBJ_Locality": 
					return OBJ_Locality;
				case "OBJ_Group": 
					return OBJ_Group;
				case "OBJ_AssetNumber": 
					return OBJ_AssetNumber;
				case "OBJ_GroupNo": 
					return OBJ_GroupNo;
				case "OBJ_Street": 
					return OBJ_Street;
				case "OBJ_City": 
					return OBJ_City;
				case "OBJ_District": 
					return OBJ_District;
				case "OBJ_SortOrder": 
					// Returns the stored int?, boxed, rather than the int alias. An unset sort
					// order therefore reads as null here, while sortOrder passes it through
					// to_int.
					return OBJ_SortOrder;
				case "OBJ_NodeID": 
					return OBJ_NodeID;
				case "OBJ_ProfileState": 
					return OBJ_ProfileState;
				case "OBJ_DataState": 
					return OBJ_DataState;
				case "OBJ_NodeInvert": 
					return OBJ_NodeInvert;
				case "OBJ_RouteNumber": 
					return OBJ_RouteNumber;
				case "OBJ_Situation": 
					return OBJ_Situation;
				case "OBJ_Shape": 
					return OBJ_Shape;
				case "OBJ_StepsExist": 
					return OBJ_StepsExist;
				case "OBJ_LaddersExist": 
					return OBJ_LaddersExist;
				case "OBJ_Headwall": 
					return OBJ_Headwall;
				case "OBJ_Screens": 
					return OBJ_Screens;
				case "OBJ_Sign": 
					return OBJ_Sign;
				case "OBJ_Guardrail": 
					return OBJ_Guardrail;
				case "OBJ_SafetyChain": 
					return OBJ_SafetyChain;
				case "OBJ_SafetyBar": 
					return OBJ_SafetyBar;
				case "OBJ_Vortex": 
					return OBJ_Vortex;
				case "OBJ_Vent": 
					return OBJ_Vent;
				case "OBJ_Benching": 
					return OBJ_Benching;
				case "OBJ_Channel": 
					return OBJ_Channel;
				case "OBJ_Trapped": 
					return OBJ_Trapped;
				case "OBJ_SideEntry": 
					return OBJ_SideEntry;
				case "OBJ_Sump": 
					return OBJ_Sump;
				case "OBJ_FlowControl": 
					return OBJ_FlowControl;
				case "OBJ_FlapValue": 
					return OBJ_FlapValue;
				case "OBJ_Penstock": 
					return OBJ_Penstock;
				case "OBJ_HandStop": 
					return OBJ_HandStop;
				case "OBJ_SluiceGate": 
					return OBJ_SluiceGate;
				case "OBJ_Weir": 
					return OBJ_Weir;
				case "OBJ_Flume": 
					return OBJ_Flume;
				case "OBJ_Orifice": 
					return OBJ_Orifice;
				case "OBJ_Throttle": 
					return OBJ_Throttle;
				case "OBJ_Baffle": 
					return OBJ_Baffle;
				case "OBJ_HangWall": 
					return OBJ_HangWall;
				case "OBJ_LandingCount": 
					return OBJ_LandingCount;
				case "OBJ_LandOwner": 
					return OBJ_LandOwner;
				case "OBJ_ConstructionDate": 
					// The date is boxed from DateTime?, so it is null when unset.
					return OBJ_ConstructionDate;
				case "OBJ_ConstructionStyle": 
					return OBJ_ConstructionStyle;
				case "OBJ_Lining": 
					return OBJ_Lining;
				case "OBJ_LiningMaterial": 
					return OBJ_LiningMaterial;
				case "OBJ_LiningType": 
					return OBJ_LiningType;
				case "OBJ_Importance": 
					return OBJ_Importance;
				case "OBJ_Map": 
					return OBJ_Map;
				case "OBJ_SubZone": 
					return OBJ_SubZone;
				case "OBJ_Size3": 
					return OBJ_Size3;
				case "OBJ_Size4": 
					return OBJ_Size4;
				case "OBJ_SurfaceInflow": 
					return OBJ_SurfaceInflow;
				case "OBJ_Protection": 
					return OBJ_Protection;
				case "OBJ_OldKey": 
					return OBJ_OldKey;
				case "OBJ_PriorityRegister": 
					return OBJ_PriorityRegister;
				case "OBJ_ConnectionType": 
					return OBJ_ConnectionType;
				case "OBJ_Drainage": 
					return OBJ_Drainage;
				case "OBJ_State": 
					return OBJ_State;
				case "OBJ_ProtectionArea": 
					return OBJ_ProtectionArea;
				case "OBJ_WasteWaterType": 
					return OBJ_WasteWaterType;
				case "OBJ_Geo_PositionAccuracy": 
					return OBJ_Geo_PositionAccuracy;
				case "OBJ_Geo_HeightAccuracy": 
					return OBJ_Geo_HeightAccuracy;
				case "IsImported": 
					return IsImported;
				case "ProtectedGeometryChangeSource": 
					return ProtectedGeometryChangeSource;
				// Unknown names return null, just like a known field whose value is null, so a
				// null result alone does not show whether the name exists.
				default:
					return null;	
            }
		}
            
            // Writes through the public properties, so each assignment here calls modified just
            // like a direct property write. Unknown names are ignored.
            set
            {
            	switch (fieldName)
				{
				// Goes through the OBJ_PK setter, which writes m_id and sets no mark.
				case "OBJ_PK":
					this.OBJ_PK = Converter.ToGuidOrEmpty(value);
					break;
				// The Guid property cannot hold null, so the incoming object is turned into a Guid
				// by Converter.ToGuidOrEmpty before it is assigned.
				case "OBJ_Project_FK":
					this.OBJ_Project_FK = Converter.ToGuidOrEmpty(value);
					break;
				// String fields use the as operator. A string passes through, while any other
				// object, such as a boxed 42, becomes null, and the field is then set to null and
				// marked.
				case "OBJ_Key":
					this.OBJ_Key = value as string;
					break;
				case "OBJ_Type":
					this.OBJ_Type = value as string;
					break;
				// Decimal fields are converted by Converter.ToDecimalNullable, and every decimal
				// case in this switch passes the same second argument, 4.
				case "OBJ_DepthToInvert":
					this.OBJ_DepthToInvert = Converter.ToDecimalNullable(value, 4);
					break;
				case "OBJ_Size1":
					this.OBJ_Size1 = Converter.ToDecimalNullable(value, 4);
					break;
				case "OBJ_Size2":
					this.OBJ_Size2 = Converter.ToDecimalNullable(value, 4);
					break;
				case "OBJ_Shape_WKT":
					// Setting the geometry by name goes through OBJ_Shape_WKT and marks it exactly
					// as SetShape does.
					this.OBJ_Shape_WKT = value as string;
					break;
				case "ImportedShapeWkt":
					this.ImportedShapeWkt = value as string;
					break;
				// The two zero-point flags and IsImported are converted by Converter.ToBool, so
				// each non-nullable bool property receives a bool before it is stored and marked.
				case "NodeEntryZeroPointBottom":
					this.NodeEntryZeroPointBottom = Converter.ToBool(value);
					break;
				case "NodeObsZeroPointBottom":
					this.NodeObsZeroPointBottom = Converter.ToBool(value);
					break;
				case "OBJ_Material":
					this.OBJ_Material = value as string;
					break;
				case "OBJ_System":
					this.OBJ_System = value as string;
					break;
				case "OBJ_Ownership":
					this.OBJ_Ownership = value as string;
					break;
				case "OBJ_Usage":
					this.OBJ_Usage = value as string;
					break;
				case "OBJ_NodeType":
					this.OBJ_NodeType = value as string;
					break;
				case "OBJ_Number":
					this.OBJ_Number = value as string;
					break;
				case "OBJ_Spare1":
					this.OBJ_Spare1 = value as string;
					break;
				case "OBJ_Spare2":
					this.OBJ_Spare2 = value as string;
					break;
				case "OBJ_Spare3":
					this.OBJ_Spare3 = value as string;
					break;
				case "OBJ_Spare4":
					this.OBJ_Spare4 = value as string;
					break;
				case "OBJ_Spare5":
					this.OBJ_Spare5 = value as string;
					break;
				case "OBJ_Spare6":
					this.OBJ_Spare6 = value as string;
					break;
				case "OBJ_Spare7":
					this.OBJ_Spare7 = value as string;
					break;
				case "OBJ_Spare8":
					this.OBJ_Spare8 = value as string;
					break;
				case "OBJ_Spare9":
					this.OBJ_Spare9 = value as string;
					break;
				case "OBJ_Spare10":
					this.OBJ_Spare10 = value as string;
					break;
				case "OBJ_Memo":
					this.OBJ_Memo = value as string;
					break;
				case "OBJ_Locality":
					this.OBJ_Locality = value as string;
					break;
				case "OBJ_Group":
					this.OBJ_Group = value as string;
					break;
				case "OBJ_AssetNumber":
					this.OBJ_AssetNumber = value as string;
					break;
				case "OBJ_GroupNo":
					this.OBJ_GroupNo = value as string;
					break;
				case "OBJ_Street":
					this.OBJ_Street = value as string;
					break;
				case "OBJ_City":
					this.OBJ_City = value as string;
					break;
				case "OBJ_District":
					this.OBJ_District = value as string;
					break;
				// Both int? fields use Converter.ToIntNullable, which matches the int? type used
				// when parsing them.
				case "OBJ_SortOrder":
					this.OBJ_SortOrder = Converter.ToIntNullable(value);
					break;
				case "OBJ_NodeID":
					this.OBJ_NodeID = value as string;
					break;
				case "OBJ_ProfileState":
					this.OBJ_ProfileState = value as string;
					break;
				case "OBJ_DataState":
					this.OBJ_DataState = value as string;
					break;
				case "OBJ_NodeInvert":
					this.OBJ_NodeInvert = Converter.ToDecimalNullable(value, 4);
					break;
				case "OBJ_RouteNumber":
					this.OBJ_RouteNumber = value as string;
					break;
				case "OBJ_Situation":
					this.OBJ_Situation = value as string;
					break;
				case "OBJ_Shape":
					this.OBJ_Shape = value as string;
					break;
				case "OBJ_StepsExist":
					this.OBJ_StepsExist = value as string;
					break;
				case "OBJ_LaddersExist":
					this.OBJ_LaddersExist = value as string;
					break;
				case "OBJ_Headwall":
					this.OBJ_Headwall = value as string;
					break;
				case "OBJ_Screens":
					this.OBJ_Screens = value as string;
					break;
				case "OBJ_Sign":
					this.OBJ_Sign = value as string;
					break;
				case "OBJ_Guardrail":
					this.OBJ_Guardrail = value as string;
					break;
				case "OBJ_SafetyChain":
					this.OBJ_SafetyChain = value as string;
					break;
				case "OBJ_SafetyBar":
					this.OBJ_SafetyBar = value as string;
					break;
				case "OBJ_Vortex":
					this.OBJ_Vortex = value as string;
					break;
				case "OBJ_Vent":
					this.OBJ_Vent = value as string;
					break;
				case "OBJ_Benching":
					this.OBJ_Benching = value as string;
					break;
				case "OBJ_Channel":
					this.OBJ_Channel = value as string;
					break;
				case "OBJ_Trapped":
					this.OBJ_Trapped = value as string;
					break;
				case "OBJ_SideEntry":
					this.OBJ_SideEntry = value as string;
					break;
				case "OBJ_Sump":
					this.OBJ_Sump = value as string;
					break;
				case "OBJ_FlowControl":
					this.OBJ_FlowControl = value as string;
					break;
				case "OBJ_FlapValue":
					this.OBJ_FlapValue = value as string;
					break;
				case "OBJ_Penstock":
					this.OBJ_Penstock = value as string;
					break;
				case "OBJ_HandStop":
					this.OBJ_HandStop = value as string;
					break;
				case "OBJ_SluiceGate":
					this.OBJ_SluiceGate = value as string;
					break;
				case "OBJ_Weir":
					this.OBJ_Weir = value as string;
					break;
				case "OBJ_Flume":
					this.OBJ_Flume = value as string;
					break;
				case "OBJ_Orifice":
					this.OBJ_Orifice = value as string;
					break;
				case "OBJ_Throttle":
					this.OBJ_Throttle = value as string;
					break;
				case "OBJ_Baffle":
					this.OBJ_Baffle = value as string;
					break;
				case "OBJ_HangWall":
					this.OBJ_HangWall = value as string;
					break;
				case "OBJ_LandingCount":
					this.OBJ_LandingCount = Converter.ToIntNullable(value);
					break;
				case "OBJ_LandOwner":
					this.OBJ_LandOwner = value as string;
					break;
				// The date is converted by Converter.ToDateTime, with null as the second argument,
				// before it is stored in the nullable property.
				case "OBJ_ConstructionDate":
					this.OBJ_ConstructionDate = Converter.ToDateTime(value, null);
					break;
				case "OBJ_ConstructionStyle":
					this.OBJ_ConstructionStyle = value as string;
					break;
				case "OBJ_Lining":
					this.OBJ_Lining = value as string;
					break;
				case "OBJ_LiningMaterial":
					this.OBJ_LiningMaterial = value as string;
					break;
				case "OBJ_LiningType":
					this.OBJ_LiningType = value as string;
					break;
				case "OBJ_Importance":
					this.OBJ_Importance = value as string;
					break;
				case "OBJ_Map":
					this.OBJ_Map = value as string;
					break;
				case "OBJ_SubZone":
					this.OBJ_SubZone = value as string;
					break;
				case "OBJ_Size3":
					this.OBJ_Size3 = Converter.ToDecimalNullable(value, 4);
					break;
				case "OBJ_Size4":
					this.OBJ_Size4 = Converter.ToDecimalNullable(value, 4);
					break;
				case "OBJ_SurfaceInflow":
					this.OBJ_SurfaceInflow = value as string;
					break;
				case "OBJ_Protection":
					this.OBJ_Protection = value as string;
					break;
				case "OBJ_OldKey":
					this.OBJ_OldKey = value as string;
					break;
				case "OBJ_PriorityRegister":
					this.OBJ_PriorityRegister = value as string;
					break;
				case "OBJ_ConnectionType":
					this.OBJ_ConnectionType = value as string;
					break;
				case "OBJ_Drainage":
					this.OBJ_Drainage = value as string;
					break;
				case "OBJ_State":
					this.OBJ_State = value as string;
					break;
				case "OBJ_ProtectionArea":
					this.OBJ_ProtectionArea = value as string;
					break;
				case "OBJ_WasteWaterType":
					this.OBJ_WasteWaterType = value as string;
					break;
				case "OBJ_Geo_PositionAccuracy":
					this.OBJ_Geo_PositionAccuracy = value as string;
					break;
				case "OBJ_Geo_HeightAccuracy":
					this.OBJ_Geo_HeightAccuracy = value as string;
					break;
				// Uses the same conversion as the other flags. Assigning through IsImported marks
				// it as modified.
				case "IsImported":
					this.IsImported = Converter.ToBool(value);
					break;
				case "ProtectedGeometryChangeSource":
					this.ProtectedGeometryChangeSource = value as string;
					break;
				// A name with no case is ignored: nothing is stored and no mark is set.
				default:
					break;
				}
            }
        }
    }
}
