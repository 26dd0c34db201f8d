/*
 * Holds one section record as a flat set of nullable fields and tracks which of them have been
 * changed, so that XML messages carry only changed values. Each transmitted property stores its
 * backing field and then calls modified with its own name, and the YAML-facing aliases forward to
 * those setters, so they record the same names. WriteFields always emits the recalculation flag,
 * then only the fields for which IsFieldModified is true. Both ParseField overloads fill backing
 * fields from a reader or a string and mark them modified, and the string indexer reads and writes
 * the same fields by name, converting incoming objects through Converter. The name strings passed
 * to modified, checked in WriteFields and IsUpdateProfileRequired, matched in ParseField and used
 * as indexer keys must stay identical for this bookkeeping to line up.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    /// <summary>
    /// Concrete MQEntity for sections. Its identity lives in the inherited m_id, and every other
    /// value lives in the private members below. Nothing here overrides how modifications are
    /// stored; the class only reports names to modified and asks IsFieldModified about them.
    /// </summary>
    public class MQSection : MQEntity
    {
        /// <summary>
        /// Returns true as soon as any of OBJ_Shape, OBJ_Size1 or OBJ_Size2 is reported modified.
        /// Any stops at the first hit: if only OBJ_Size2 changed, Shape gives false, Size1 gives
        /// false, Size2 gives true, and the result is true. OBJ_Size3, OBJ_Size4, OBJ_Profile and
        /// the WKT geometry are not in the list, so changing only those yields false. If none of
        /// the three is modified, the result is false.
        /// </summary>
        public bool IsUpdateProfileRequired()
        {
            // These literals must match exactly the strings the OBJ_Shape, OBJ_Size1 and OBJ_Size2
            // setters pass to modified. A spelling mismatch would make that field never count
            // here. The array is built anew on every call.
            return ( new string[] { "OBJ_Shape", "OBJ_Size1", "OBJ_Size2" } ).Any( IsFieldModified );
        }

        #region Import und Export-Steuerung
        /// <summary>
        /// The project foreign key is a non-nullable Guid, so it starts as Guid.Empty rather than
        /// null. Like every other field, it is still only written by WriteFields once something has
        /// marked it modified.
        /// </summary>
        private Guid m_OBJ_Project_FK = Guid.Empty;
        /// <summary>
        /// This and the other reference and nullable fields start as null, meaning "no value". They
        /// stay null until a setter, a ParseField case or the indexer assigns them.
        /// </summary>
        private string m_OBJ_Key = null;
        private string m_OBJ_Type = null;
        private string m_OBJ_System = null;
        private string m_OBJ_SectionType = null;
        /// <summary>
        /// m_OBJ_Shape is a plain string, distinct from the geometry in m_OBJ_Shape_WKT. Only this
        /// one feeds IsUpdateProfileRequired.
        /// </summary>
        private string m_OBJ_Shape = null;
        /// <summary>
        /// The size values are stored as decimal?. Their YAML aliases expose them as double, so
        /// conversion happens only at the alias boundary, never in storage.
        /// </summary>
        private decimal? m_OBJ_Size1 = null;
        private decimal? m_OBJ_Size2 = null;
        private string m_OBJ_Unit = null;
        private string m_OBJ_Material = null;
        private decimal? m_OBJ_Length = null;
        /// <summary>
        /// The node and section links are nullable Guids, so an absent link stays null. The YAML
        /// aliases present them as plain Guid through the base helpers to_Guid and to_Guid_null.
        /// </summary>
        private Guid? m_OBJ_FromNode_REF = null;
        private Guid? m_OBJ_ToNode_REF = null;
        private Guid? m_OBJ_Section_REF = null;
        /// <summary>
        /// Flow direction is a nullable int. The indexer fills it through Converter.ToIntNullable,
        /// and the flowDirection alias exposes it as int.
        /// </summary>
        private int? m_OBJ_FlowDir = null;
        /// <summary>
        /// This holds the geometry string that SetShape writes and GetShape returns. It is
        /// transmitted under the name OBJ_Shape_WKT and exposed to YAML as wkt.
        /// </summary>
        private string m_OBJ_Shape_WKT = null;
        private int? m_OBJ_SortOrder = null;
        /// <summary>
        /// The two node keys carry no OBJ_ prefix. Their property names, XML attribute names and
        /// indexer keys are the bare strings nodeFromKey and nodeToKey.
        /// </summary>
        private string m_nodeFromKey = null;
        private string m_nodeToKey = null;
        private string m_OBJ_City = null;
        private string m_OBJ_Street = null;
        private string m_OBJ_District = null;
        /// <summary>
        /// Depth and invert values at both ends are decimal?. Each has a double-typed YAML alias
        /// alongside its transmitted property.
        /// </summary>
        private decimal? m_OBJ_FromNodeDepth = null;
        private decimal? m_OBJ_FromNodeInvert = null;
        private decimal? m_OBJ_ToNodeDepth = null;
        private decimal? m_OBJ_ToNodeInvert = null;
        private string m_OBJ_Profile = null;
        private string m_OBJ_WasteWaterType = null;
        private string m_OBJ_Drainage = null;
        /// <summary>
        /// Construction and renew dates are nullable DateTime values. The indexer converts incoming
        /// objects for them through Converter.ToDateTime.
        /// </summary>
        private DateTime? m_OBJ_ConstructionDate = null;
        private string m_OBJ_Usage = null;
        private string m_OBJ_Ownership = null;
        private decimal? m_OBJ_PipeLength = null;
        private string m_OBJ_Group = null;
        private string m_OBJ_AssetNumber = null;
        /// <summary>
        /// Spare1 to Spare10 are free strings. Spare14 just below is the only decimal spare, so it
        /// goes through decimal conversion in the indexer instead of the as-string cast.
        /// </summary>
        private string m_OBJ_Spare1 = null;
        private string m_OBJ_Spare2 = null;
        private string m_OBJ_Spare3 = null;
        private string m_OBJ_Spare4 = null;
        private string m_OBJ_Spare5 = null;
        private string m_OBJ_Spare6 = null;
        private string m_OBJ_Spare7 = null;
        private string m_OBJ_Spare8 = null;
        private string m_OBJ_Spare9 = null;
        private string m_OBJ_Spare10 = null;
        private decimal? m_OBJ_Spare14 = null;
        private string m_OBJ_Memo = null;
        private string m_OBJ_Locality = null;
        private string m_OBJ_DrainageArea = null;
        private string m_OBJ_PLRSuffix = null;
        private string m_OBJ_GroupNo = null;
        private decimal? m_OBJ_RealLength = null;
        private decimal? m_OBJ_CMPLength = null;
        private DateTime? m_OBJ_RenewDate = null;
        private string m_OBJ_Number = null;
        private decimal? m_OBJ_Offset = null;
        private string m_OBJ_Criticality = null;
        private string m_OBJ_Surface = null;
        private string m_OBJ_DataState = null;
        private string m_OBJ_SectionID = null;
        private string m_OBJ_Situation = null;
        private string m_OBJ_ConnectionCertainty = null;
        private string m_OBJ_FlowCertainty = null;
        private string m_OBJ_Porous = null;
        private string m_OBJ_Perforated = null;
        private decimal? m_OBJ_Size3 = null;
        private decimal? m_OBJ_Size4 = null;
        private string m_OBJ_Lining = null;
        private string m_OBJ_LiningMaterial = null;
        private string m_OBJ_LiningType = null;
        private string m_OBJ_Importance = null;
        private string m_OBJ_Outfall = null;
        private string m_OBJ_OldKey = null;
        /// <summary>
        /// These two string fields keep their lower-case names as the transmitted attribute names
        /// and indexer keys.
        /// </summary>
        private string m_upstream_ddms_node = null;
        private string m_downstream_ddms_node = null;
        /// <summary>
        /// The single backing field for two properties: OBJ_ProtectionAreae is the transmitted and
        /// indexed name, and OBJ_ProtectionArea is the YAML alias. Both read and write this same
        /// member.
        /// </summary>
        private string m_OBJ_ProtectionAreae = null;
        private string m_OBJ_State = null;
        private string m_OBJ_Geo_PositionAccuracy = null;
        private string m_OBJ_Geo_HeightAccuracy = null;
        /// <summary>
        /// The three V_ fields are non-nullable, so they start as false and 0 and can never hold
        /// "no value". The indexer sets them through Converter.ToBool and Converter.ToDecimal with
        /// 0m.
        /// </summary>
        private bool m_V_OBJ_ArrowReversed = false;
        private decimal m_V_OBJ_FromNodePipe_Z = 0;
        private decimal m_V_OBJ_ToNodePipe_Z = 0;
        /// <summary>
        /// The horizontal offsets are decimal?. Unlike the size aliases, their YAML aliases
        /// FromOffset and ToOffset stay decimal?, so null passes through them unchanged.
        /// </summary>
        private decimal? m_OBJ_FromHorizontalOffset = null;
        private decimal? m_OBJ_ToHorizontalOffset = null;
        #endregion // Import und Export-Steuerung
        #region public methods

        /// <summary>
        /// The static tag and table name are returned by GetXMLTag and GetTableName. Code without
        /// an instance can read the same strings that the overrides report.
        /// </summary>
        public static readonly string sXMLTag = "Section";
        public static readonly string sTableName = "SECTION";

        /// <summary>
        /// SetShape assigns through the OBJ_Shape_WKT property, so it records "OBJ_Shape_WKT" as
        /// modified and the geometry goes out in the next WriteFields. It never touches OBJ_Shape,
        /// so changing geometry alone leaves IsUpdateProfileRequired false.
        /// </summary>
        public override void SetShape( string shapeWkt )
        {
            OBJ_Shape_WKT = shapeWkt;
        }

        #endregion // public methods
        #region Konstruktoren

        /// <summary>
        /// The constructor body is empty: all state comes from the field initializers above. This
        /// constructor calls no setter, so it records no modifications itself.
        /// </summary>
        public MQSection()
        {
        }

        #endregion // Konstruktoren
        #region MQEntity Abstract Implementation
        /// <summary>
        /// Both overrides return the static constants, so instance-based and static access always
        /// agree on the tag "Section" and the table "SECTION".
        /// </summary>
        public override string GetXMLTag() { return( sXMLTag ); }
        public override string GetTableName() { return( sTableName ); }

        /// <summary>
        /// Static creator typed as the base class. Each call returns a new, empty MQSection with
        /// every field at its initializer value.
        /// </summary>
        public static MQEntity Factory() { return( new MQSection() ); }
        #endregion // MQEntity Abstract Implementation
        #region Getter und Setter

        /// <summary>
        /// OBJ_PK reads and writes the inherited m_id directly. It carries MQCopy rather than
        /// MQTransmit, and its setter does not call modified. Setting the id therefore never
        /// registers as a change, and WriteFields never emits it. It appears in the indexer but in
        /// neither ParseField overload.
        /// </summary>
        [MQCopy]
        public Guid OBJ_PK
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// This is the pattern for every MQTransmit property: store the value, then call modified
        /// with the property's own name. modified is called even when the new value equals the old
        /// one, because no comparison is made before it.
        /// </summary>
        [MQTransmit]
        public Guid OBJ_Project_FK
        {
            get { return m_OBJ_Project_FK; }
            set 
            {
                m_OBJ_Project_FK = value;
                modified( "OBJ_Project_FK" );
            }
        }
        /// <summary>
        /// YAML alias for the project key. Its setter goes through OBJ_Project_FK instead of the
        /// field, so a YAML write is recorded under "OBJ_Project_FK", the name WriteFields checks,
        /// and not under "project_ref".
        /// </summary>
        [MQYaml]
        public Guid project_ref
        {
            get { return m_OBJ_Project_FK; }
            set { OBJ_Project_FK = value; }
        }
        /// <summary>
        /// The section key. It is readable from YAML as name and by the indexer as OBJ_Key, and all
        /// routes end in the same field and the same modification name.
        /// </summary>
        [MQTransmit]
        public string OBJ_Key
        {
            get { return m_OBJ_Key; }
            set 
            {
                m_OBJ_Key = value;
                modified( "OBJ_Key" );
            }
        }
        /// <summary>
        /// The alias writes through OBJ_Key, so loading a name from YAML marks OBJ_Key modified and
        /// it will be sent.
        /// </summary>
        [MQYaml]
        public string name
        {
            get { return m_OBJ_Key; }
            set { OBJ_Key = value; }
        }
        [MQTransmit]
        public string OBJ_Type
        {
            get { return m_OBJ_Type; }
            set 
            {
                m_OBJ_Type = value;
                modified( "OBJ_Type" );
            }
        }
        [MQYaml]
        public string type
        {
            get { return m_OBJ_Type; }
            set { OBJ_Type = value; }
        }
        /// <summary>
        /// OBJ_System has no YAML alias. It is reachable only through this property, the XML
        /// ParseField cases and the indexer.
        /// </summary>
        [MQTransmit]
        public string OBJ_System
        {
            get { return m_OBJ_System; }
            set 
            {
                m_OBJ_System = value;
                modified( "OBJ_System" );
            }
        }
        [MQTransmit]
        public string OBJ_SectionType
        {
            get { return m_OBJ_SectionType; }
            set 
            {
                m_OBJ_SectionType = value;
                modified( "OBJ_SectionType" );
            }
        }
        /// <summary>
        /// One of the three fields IsUpdateProfileRequired watches. Any assignment here, even of
        /// the same string, makes that method return true.
        /// </summary>
        [MQTransmit]
        public string OBJ_Shape
        {
            get { return m_OBJ_Shape; }
            set 
            {
                m_OBJ_Shape = value;
                modified( "OBJ_Shape" );
            }
        }
        /// <summary>
        /// The alias writes through OBJ_Shape, so setting shape from YAML also causes
        /// IsUpdateProfileRequired to report true.
        /// </summary>
        [MQYaml]
        public string shape
        {
            get { return m_OBJ_Shape; }
            set { OBJ_Shape = value; }
        }
        /// <summary>
        /// Second watched profile field. It is stored as decimal? and written to XML as that
        /// nullable value.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_Size1
        {
            get { return m_OBJ_Size1; }
            set 
            {
                m_OBJ_Size1 = value;
                modified( "OBJ_Size1" );
            }
        }
        /// <summary>
        /// Double view of Size1. The getter converts through to_double and the setter through
        /// to_decimal_null, both base-class helpers. Because the value passes through double,
        /// digits beyond double precision can be lost on a round trip through this alias.
        /// </summary>
        [MQYaml]
        public double size1
        {
            get { return to_double( m_OBJ_Size1 ); }
            set { OBJ_Size1 = to_decimal_null( value ); }
        }
        /// <summary>
        /// Third and last field in the IsUpdateProfileRequired list.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_Size2
        {
            get { return m_OBJ_Size2; }
            set 
            {
                m_OBJ_Size2 = value;
                modified( "OBJ_Size2" );
            }
        }
        /// <summary>
        /// Double view of Size2, converted the same way as size1. Setting it through YAML also
        /// counts as a profile change.
        /// </summary>
        [MQYaml]
        public double size2
        {
            get { return to_double( m_OBJ_Size2 ); }
            set { OBJ_Size2 = to_decimal_null( value ); }
        }
        /// <summary>
        /// Unit string, shared with the YAML alias unit.
        /// </summary>
        [MQTransmit]
        public string OBJ_Unit
        {
            get { return m_OBJ_Unit; }
            set 
            {
                m_OBJ_Unit = value;
                modified( "OBJ_Unit" );
            }
        }
        [MQYaml]
        public string unit
        {
            get { return m_OBJ_Unit; }
            set { OBJ_Unit = value; }
        }
        /// <summary>
        /// Material string, shared with the YAML alias material.
        /// </summary>
        [MQTransmit]
        public string OBJ_Material
        {
            get { return m_OBJ_Material; }
            set 
            {
                m_OBJ_Material = value;
                modified( "OBJ_Material" );
            }
        }
        [MQYaml]
        public string material
        {
            get { return m_OBJ_Material; }
            set { OBJ_Material = value; }
        }
        /// <summary>
        /// Length as decimal?. Note it is a separate member from OBJ_PipeLength, OBJ_RealLength and
        /// OBJ_CMPLength further down; each has its own modification name.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_Length
        {
            get { return m_OBJ_Length; }
            set 
            {
                m_OBJ_Length = value;
                modified( "OBJ_Length" );
            }
        }
        /// <summary>
        /// Double view of OBJ_Length, converted through to_double and to_decimal_null like the size
        /// aliases.
        /// </summary>
        [MQYaml]
        public double length
        {
            get { return to_double( m_OBJ_Length ); }
            set { OBJ_Length = to_decimal_null( value ); }
        }
        /// <summary>
        /// Link to the start node as a nullable Guid. Null means no link, and WriteFields sends
        /// whatever value is current once it has been modified.
        /// </summary>
        [MQTransmit]
        public Guid? OBJ_FromNode_REF
        {
            get { return m_OBJ_FromNode_REF; }
            set 
            {
                m_OBJ_FromNode_REF = value;
                modified( "OBJ_FromNode_REF" );
            }
        }
        /// <summary>
        /// Plain-Guid alias for the start node. It converts through to_Guid and to_Guid_null, and
        /// writes go through OBJ_FromNode_REF, so they are tracked.
        /// </summary>
        [MQYaml]
        public Guid fromNode_ref
        {
            get { return to_Guid( m_OBJ_FromNode_REF ); }
            set { OBJ_FromNode_REF = to_Guid_null( value ); }
        }
        /// <summary>
        /// Link to the end node, handled exactly like the start-node link.
        /// </summary>
        [MQTransmit]
        public Guid? OBJ_ToNode_REF
        {
            get { return m_OBJ_ToNode_REF; }
            set 
            {
                m_OBJ_ToNode_REF = value;
                modified( "OBJ_ToNode_REF" );
            }
        }
        [MQYaml]
        public Guid toNode_ref
        {
            get { return to_Guid( m_OBJ_ToNode_REF ); }
            set { OBJ_ToNode_REF = to_Guid_null( value ); }
        }
        /// <summary>
        /// Link to another section as a nullable Guid, with section_ref as its plain-Guid YAML
        /// alias.
        /// </summary>
        [MQTransmit]
        public Guid? OBJ_Section_REF
        {
            get { return m_OBJ_Section_REF; }
            set 
            {
                m_OBJ_Section_REF = value;
                modified( "OBJ_Section_REF" );
            }
        }
        [MQYaml]
        public Guid section_ref
        {
            get { return to_Guid( m_OBJ_Section_REF ); }
            set { OBJ_Section_REF = to_Guid_null( value ); }
        }
        /// <summary>
        /// Nullable flow direction, transmitted as OBJ_FlowDir.
        /// </summary>
        [MQTransmit]
        public int? OBJ_FlowDir
        {
            get { return m_OBJ_FlowDir; }
            set 
            {
                m_OBJ_FlowDir = value;
                modified( "OBJ_FlowDir" );
            }
        }
        /// <summary>
        /// Int view of OBJ_FlowDir through to_int and to_int_null. Writes are recorded as
        /// "OBJ_FlowDir".
        /// </summary>
        [MQYaml]
        public int flowDirection
        {
            get { return to_int( m_OBJ_FlowDir ); }
            set { OBJ_FlowDir = to_int_null( value ); }
        }
        /// <summary>
        /// The geometry property that SetShape and GetShape work through. Its modification is
        /// independent of OBJ_Shape's.
        /// </summary>
        [MQTransmit]
        public string OBJ_Shape_WKT
        {
            get { return m_OBJ_Shape_WKT; }
            set 
            {
                m_OBJ_Shape_WKT = value;
                modified( "OBJ_Shape_WKT" );
            }
        }
        /// <summary>
        /// YAML alias for the geometry. Its writes mark "OBJ_Shape_WKT" as modified.
        /// </summary>
        [MQYaml]
        public string wkt
        {
            get { return m_OBJ_Shape_WKT; }
            set { OBJ_Shape_WKT = value; }
        }
        /// <summary>
        /// Nullable sort order, exposed to YAML as the int sortOrder.
        /// </summary>
        [MQTransmit]
        public int? OBJ_SortOrder
        {
            get { return m_OBJ_SortOrder; }
            set 
            {
                m_OBJ_SortOrder = value;
                modified( "OBJ_SortOrder" );
            }
        }
        [MQYaml]
        public int sortOrder
        {
            get { return to_int( m_OBJ_SortOrder ); }
            set { OBJ_SortOrder = to_int_null( value ); }
        }
        /// <summary>
        /// The property name, modified name, XML attribute and indexer key are all the bare string
        /// "nodeFromKey". Renaming any one of them alone would break the match between the write
        /// and parse paths.
        /// </summary>
        [MQTransmit]
        public string nodeFromKey
        {
            get { return m_nodeFromKey; }
            set 
            {
                m_nodeFromKey = value;
                modified( "nodeFromKey" );
            }
        }
        /// <summary>
        /// Same rule as nodeFromKey, for the key of the end node.
        /// </summary>
        [MQTransmit]
        public string nodeToKey
        {
            get { return m_nodeToKey; }
            set 
            {
                m_nodeToKey = value;
                modified( "nodeToKey" );
            }
        }
        /// <summary>
        /// City, street and district are plain strings with no YAML aliases.
        /// </summary>
        [MQTransmit]
        public string OBJ_City
        {
            get { return m_OBJ_City; }
            set 
            {
                m_OBJ_City = value;
                modified( "OBJ_City" );
            }
        }
        [MQTransmit]
        public string OBJ_Street
        {
            get { return m_OBJ_Street; }
            set 
            {
                m_OBJ_Street = value;
                modified( "OBJ_Street" );
            }
        }
        [MQTransmit]
        public string OBJ_District
        {
            get { return m_OBJ_District; }
            set 
            {
                m_OBJ_District = value;
                modified( "OBJ_District" );
            }
        }
        /// <summary>
        /// Depth at the start node as decimal?, exposed to YAML as the double fromNodeDepth.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_FromNodeDepth
        {
            get { return m_OBJ_FromNodeDepth; }
            set 
            {
                m_OBJ_FromNodeDepth = value;
                modified( "OBJ_FromNodeDepth" );
            }
        }
        /// <summary>
        /// Double view of the start-node depth through to_double and to_decimal_null. Writes are
        /// tracked as "OBJ_FromNodeDepth".
        /// </summary>
        [MQYaml]
        public double fromNodeDepth
        {
            get { return to_double( m_OBJ_FromNodeDepth ); }
            set { OBJ_FromNodeDepth = to_decimal_null( value ); }
        }
        /// <summary>
        /// Invert at the start node, with the same storage and alias scheme as the depth.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_FromNodeInvert
        {
            get { return m_OBJ_FromNodeInvert; }
            set 
            {
                m_OBJ_FromNodeInvert = value;
                modified( "OBJ_FromNodeInvert" );
            }
        }
        [MQYaml]
        public double fromNodeInvert
        {
            get { return to_double( m_OBJ_FromNodeInvert ); }
            set { OBJ_FromNodeInvert = to_decimal_null( value ); }
        }
        /// <summary>
        /// Depth and invert at the end node mirror the start-node pair.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_ToNodeDepth
        {
            get { return m_OBJ_ToNodeDepth; }
            set 
            {
                m_OBJ_ToNodeDepth = value;
                modified( "OBJ_ToNodeDepth" );
            }
        }
        [MQYaml]
        public double toNodeDepth
        {
            get { return to_double( m_OBJ_ToNodeDepth ); }
            set { OBJ_ToNodeDepth = to_decimal_null( value ); }
        }
        [MQTransmit]
        public decimal? OBJ_ToNodeInvert
        {
            get { return m_OBJ_ToNodeInvert; }
            set 
            {
                m_OBJ_ToNodeInvert = value;
                modified( "OBJ_ToNodeInvert" );
            }
        }
        [MQYaml]
        public double toNodeInvert
        {
            get { return to_double( m_OBJ_ToNodeInvert ); }
            set { OBJ_ToNodeInvert = to_decimal_null( value ); }
        }
        /// <summary>
        /// OBJ_Profile is an ordinary string field. Despite its name it is not in
        /// IsUpdateProfileRequired's list, so changing it does not trigger that check.
        /// </summary>
        [MQTransmit]
        public string OBJ_Profile
        {
            get { return m_OBJ_Profile; }
            set 
            {
                m_OBJ_Profile = value;
                modified( "OBJ_Profile" );
            }
        }
        [MQTransmit]
        public string OBJ_WasteWaterType
        {
            get { return m_OBJ_WasteWaterType; }
            set 
            {
                m_OBJ_WasteWaterType = value;
                modified( "OBJ_WasteWaterType" );
            }
        }
        [MQTransmit]
        public string OBJ_Drainage
        {
            get { return m_OBJ_Drainage; }
            set 
            {
                m_OBJ_Drainage = value;
                modified( "OBJ_Drainage" );
            }
        }
        /// <summary>
        /// Nullable construction date. It has no YAML alias, and the indexer converts for it
        /// through Converter.ToDateTime.
        /// </summary>
        [MQTransmit]
        public DateTime? OBJ_ConstructionDate
        {
            get { return m_OBJ_ConstructionDate; }
            set 
            {
                m_OBJ_ConstructionDate = value;
                modified( "OBJ_ConstructionDate" );
            }
        }
        [MQTransmit]
        public string OBJ_Usage
        {
            get { return m_OBJ_Usage; }
            set 
            {
                m_OBJ_Usage = value;
                modified( "OBJ_Usage" );
            }
        }
        [MQTransmit]
        public string OBJ_Ownership
        {
            get { return m_OBJ_Ownership; }
            set 
            {
                m_OBJ_Ownership = value;
                modified( "OBJ_Ownership" );
            }
        }
        /// <summary>
        /// Pipe length, one of four separate decimal length fields on this class.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_PipeLength
        {
            get { return m_OBJ_PipeLength; }
            set 
            {
                m_OBJ_PipeLength = value;
                modified( "OBJ_PipeLength" );
            }
        }
        [MQTransmit]
        public string OBJ_Group
        {
            get { return m_OBJ_Group; }
            set 
            {
                m_OBJ_Group = value;
                modified( "OBJ_Group" );
            }
        }
        [MQTransmit]
        public string OBJ_AssetNumber
        {
            get { return m_OBJ_AssetNumber; }
            set 
            {
                m_OBJ_AssetNumber = value;
                modified( "OBJ_AssetNumber" );
            }
        }
        /// <summary>
        /// Spare1 through Spare10 follow the plain string pattern. They are written in XML only
        /// when modified, like every other field.
        /// </summary>
        [MQTransmit]
        public string OBJ_Spare1
        {
            get { return m_OBJ_Spare1; }
            set 
            {
                m_OBJ_Spare1 = value;
                modified( "OBJ_Spare1" );
            }
        }
        [MQTransmit]
        public string OBJ_Spare2
        {
            get { return m_OBJ_Spare2; }
            set 
            {
                m_OBJ_Spare2 = value;
                modified( "OBJ_Spare2" );
            }
        }
        [MQTransmit]
        public string OBJ_Spare3
        {
            get { return m_OBJ_Spare3; }
            set 
            {
                m_OBJ_Spare3 = value;
                modified( "OBJ_Spare3" );
            }
        }
        [MQTransmit]
        public string OBJ_Spare4
        {
            get { return m_OBJ_Spare4; }
            set 
            {
                m_OBJ_Spare4 = value;
                modified( "OBJ_Spare4" );
            }
        }
        [MQTransmit]
        public string OBJ_Spare5
        {
            get { return m_OBJ_Spare5; }
            set 
            {
                m_OBJ_Spare5 = value;
                modified( "OBJ_Spare5" );
            }
        }
        [MQTransmit]
        public string OBJ_Spare6
        {
            get { return m_OBJ_Spare6; }
            set 
            {
                m_OBJ_Spare6 = value;
                modified( "OBJ_Spare6" );
            }
        }
        [MQTransmit]
        public string OBJ_Spare7
        {
            get { return m_OBJ_Spare7; }
            set 
            {
                m_OBJ_Spare7 = value;
                modified( "OBJ_Spare7" );
            }
        }
        [MQTransmit]
        public string OBJ_Spare8
        {
            get { return m_OBJ_Spare8; }
            set 
            {
                m_OBJ_Spare8 = value;
                modified( "OBJ_Spare8" );
            }
        }
        [MQTransmit]
        public string OBJ_Spare9
        {
            get { return m_OBJ_Spare9; }
            set 
            {
                m_OBJ_Spare9 = value;
                modified( "OBJ_Spare9" );
            }
        }
        [MQTransmit]
        public string OBJ_Spare10
        {
            get { return m_OBJ_Spare10; }
            set 
            {
                m_OBJ_Spare10 = value;
                modified( "OBJ_Spare10" );
            }
        }
        /// <summary>
        /// The only decimal spare. The indexer fills it through ToDecimalNullable, like the other
        /// nullable decimals, and not through the as-string cast.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_Spare14
        {
            get { return m_OBJ_Spare14; }
            set 
            {
                m_OBJ_Spare14 = value;
                modified( "OBJ_Spare14" );
            }
        }
        [MQTransmit]
        public string OBJ_Memo
        {
            get { return m_OBJ_Memo; }
            set 
            {
                m_OBJ_Memo = value;
                modified( "OBJ_Memo" );
            }
        }
        [MQTransmit]
        public string OBJ_Locality
        {
            get { return m_OBJ_Locality; }
            set 
            {
                m_OBJ_Locality = value;
                modified( "OBJ_Locality" );
            }
        }
        [MQTransmit]
        public string OBJ_DrainageArea
        {
            get { return m_OBJ_DrainageArea; }
            set 
            {
                m_OBJ_DrainageArea = value;
                modified( "OBJ_DrainageArea" );
            }
        }
        [MQTransmit]
        public string OBJ_PLRSuffix
        {
            get { return m_OBJ_PLRSuffix; }
            set 
            {
                m_OBJ_PLRSuffix = value;
                modified( "OBJ_PLRSuffix" );
            }
        }
        [MQTransmit]
        public string OBJ_GroupNo
        {
            get { return m_OBJ_GroupNo; }
            set 
            {
                m_OBJ_GroupNo = value;
                modified( "OBJ_GroupNo" );
            }
        }
        /// <summary>
        /// Real length and CMP length are further nullable decimals with no YAML alias.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_RealLength
        {
            get { return m_OBJ_RealLength; }
            set 
            {
                m_OBJ_RealLength = value;
                modified( "OBJ_RealLength" );
            }
        }
        [MQTransmit]
        public decimal? OBJ_CMPLength
        {
            get { return m_OBJ_CMPLength; }
            set 
            {
                m_OBJ_CMPLength = value;
                modified( "OBJ_CMPLength" );
            }
        }
        /// <summary>
        /// Nullable renew date, converted in the indexer through Converter.ToDateTime like the
        /// construction date.
        /// </summary>
        [MQTransmit]
        public DateTime? OBJ_RenewDate
        {
            get { return m_OBJ_RenewDate; }
            set 
            {
                m_OBJ_RenewDate = value;
                modified( "OBJ_RenewDate" );
            }
        }
        [MQTransmit]
        public string OBJ_Number
        {
            get { return m_OBJ_Number; }
            set 
            {
                m_OBJ_Number = value;
                modified( "OBJ_Number" );
            }
        }
        [MQTransmit]
        public decimal? OBJ_Offset
        {
            get { return m_OBJ_Offset; }
            set 
            {
                m_OBJ_Offset = value;
                modified( "OBJ_Offset" );
            }
        }
        [MQTransmit]
        public string OBJ_Criticality
        {
            get { return m_OBJ_Criticality; }
            set 
            {
                m_OBJ_Criticality = value;
                modified( "OBJ_Criticality" );
            }
        }
        [MQTransmit]
        public string OBJ_Surface
        {
            get { return m_OBJ_Surface; }
            set 
            {
                m_OBJ_Surface = value;
                modified( "OBJ_Surface" );
            }
        }
        [MQTransmit]
        public string OBJ_DataState
        {
            get { return m_OBJ_DataState; }
            set 
            {
                m_OBJ_DataState = value;
                modified( "OBJ_DataState" );
            }
        }
        [MQTransmit]
        public string OBJ_SectionID
        {
            get { return m_OBJ_SectionID; }
            set 
            {
                m_OBJ_SectionID = value;
                modified( "OBJ_SectionID" );
            }
        }
        [MQTransmit]
        public string OBJ_Situation
        {
            get { return m_OBJ_Situation; }
            set 
            {
                m_OBJ_Situation = value;
                modified( "OBJ_Situation" );
            }
        }
        [MQTransmit]
        public string OBJ_ConnectionCertainty
        {
            get { return m_OBJ_ConnectionCertainty; }
            set 
            {
                m_OBJ_ConnectionCertainty = value;
                modified( "OBJ_ConnectionCertainty" );
            }
        }
        [MQTransmit]
        public string OBJ_FlowCertainty
        {
            get { return m_OBJ_FlowCertainty; }
            set 
            {
                m_OBJ_FlowCertainty = value;
                modified( "OBJ_FlowCertainty" );
            }
        }
        [MQTransmit]
        public string OBJ_Porous
        {
            get { return m_OBJ_Porous; }
            set 
            {
                m_OBJ_Porous = value;
                modified( "OBJ_Porous" );
            }
        }
        [MQTransmit]
        public string OBJ_Perforated
        {
            get { return m_OBJ_Perforated; }
            set 
            {
                m_OBJ_Perforated = value;
                modified( "OBJ_Perforated" );
            }
        }
        /// <summary>
        /// Size3 and Size4 carry double YAML aliases like Size1 and Size2, but they are not watched
        /// by IsUpdateProfileRequired.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_Size3
        {
            get { return m_OBJ_Size3; }
            set 
            {
                m_OBJ_Size3 = value;
                modified( "OBJ_Size3" );
            }
        }
        /// <summary>
        /// Double view of OBJ_Size3 through to_double and to_decimal_null.
        /// </summary>
        [MQYaml]
        public double size3
        {
            get { return to_double( m_OBJ_Size3 ); }
            set { OBJ_Size3 = to_decimal_null( value ); }
        }
        [MQTransmit]
        public decimal? OBJ_Size4
        {
            get { return m_OBJ_Size4; }
            set 
            {
                m_OBJ_Size4 = value;
                modified( "OBJ_Size4" );
            }
        }
        /// <summary>
        /// Double view of OBJ_Size4, converted the same way.
        /// </summary>
        [MQYaml]
        public double size4
        {
            get { return to_double( m_OBJ_Size4 ); }
            set { OBJ_Size4 = to_decimal_null( value ); }
        }
        [MQTransmit]
        public string OBJ_Lining
        {
            get { return m_OBJ_Lining; }
            set 
            {
                m_OBJ_Lining = value;
                modified( "OBJ_Lining" );
            }
        }
        [MQTransmit]
        public string OBJ_LiningMaterial
        {
            get { return m_OBJ_LiningMaterial; }
            set 
            {
                m_OBJ_LiningMaterial = value;
                modified( "OBJ_LiningMaterial" );
            }
        }
        [MQTransmit]
        public string OBJ_LiningType
        {
            get { return m_OBJ_LiningType; }
            set 
            {
                m_OBJ_LiningType = value;
                modified( "OBJ_LiningType" );
            }
        }
        [MQTransmit]
        public string OBJ_Importance
        {
            get { return m_OBJ_Importance; }
            set 
            {
                m_OBJ_Importance = value;
                modified( "OBJ_Importance" );
            }
        }
        [MQTransmit]
        public string OBJ_Outfall
        {
            get { return m_OBJ_Outfall; }
            set 
            {
                m_OBJ_Outfall = value;
                modified( "OBJ_Outfall" );
            }
        }
        [MQTransmit]
        public string OBJ_OldKey
        {
            get { return m_OBJ_OldKey; }
            set 
            {
                m_OBJ_OldKey = value;
                modified( "OBJ_OldKey" );
            }
        }
        /// <summary>
        /// The transmitted name keeps its lower-case form here, in WriteFields, in ParseField and
        /// in the indexer.
        /// </summary>
        [MQTransmit]
        public string upstream_ddms_node
        {
            get { return m_upstream_ddms_node; }
            set 
            {
                m_upstream_ddms_node = value;
                modified( "upstream_ddms_node" );
            }
        }
        [MQTransmit]
        public string downstream_ddms_node
        {
            get { return m_downstream_ddms_node; }
            set 
            {
                m_downstream_ddms_node = value;
                modified( "downstream_ddms_node" );
            }
        }
        /// <summary>
        /// The transmitted spelling OBJ_ProtectionAreae is the one used by modified, WriteFields,
        /// ParseField and the indexer.
        /// </summary>
        [MQTransmit]
        public string OBJ_ProtectionAreae
        {
            get { return m_OBJ_ProtectionAreae; }
            set 
            {
                m_OBJ_ProtectionAreae = value;
                modified( "OBJ_ProtectionAreae" );
            }
        }
        /// <summary>
        /// YAML alias with a different property name for the same field. It writes through
        /// OBJ_ProtectionAreae, so the change is recorded under the transmitted spelling. The
        /// indexer does not recognise "OBJ_ProtectionArea", and a lookup by that name returns null.
        /// </summary>
        [MQYaml]
        public string OBJ_ProtectionArea
        {
            get { return m_OBJ_ProtectionAreae; }
            set { OBJ_ProtectionAreae = value; }
        }
        [MQTransmit]
        public string OBJ_State
        {
            get { return m_OBJ_State; }
            set 
            {
                m_OBJ_State = value;
                modified( "OBJ_State" );
            }
        }
        [MQTransmit]
        public string OBJ_Geo_PositionAccuracy
        {
            get { return m_OBJ_Geo_PositionAccuracy; }
            set 
            {
                m_OBJ_Geo_PositionAccuracy = value;
                modified( "OBJ_Geo_PositionAccuracy" );
            }
        }
        [MQTransmit]
        public string OBJ_Geo_HeightAccuracy
        {
            get { return m_OBJ_Geo_HeightAccuracy; }
            set 
            {
                m_OBJ_Geo_HeightAccuracy = value;
                modified( "OBJ_Geo_HeightAccuracy" );
            }
        }
        /// <summary>
        /// Non-nullable flag. Once modified, it is always written as a concrete true or false,
        /// since it cannot hold null.
        /// </summary>
        [MQTransmit]
        public bool V_OBJ_ArrowReversed
        {
            get { return m_V_OBJ_ArrowReversed; }
            set 
            {
                m_V_OBJ_ArrowReversed = value;
                modified( "V_OBJ_ArrowReversed" );
            }
        }
        /// <summary>
        /// Non-nullable decimal that starts at 0. Unlike the nullable decimals, it cannot express
        /// "absent", so a modified value of 0 is sent as 0.
        /// </summary>
        [MQTransmit]
        public decimal V_OBJ_FromNodePipe_Z
        {
            get { return m_V_OBJ_FromNodePipe_Z; }
            set 
            {
                m_V_OBJ_FromNodePipe_Z = value;
                modified( "V_OBJ_FromNodePipe_Z" );
            }
        }
        /// <summary>
        /// Same non-nullable scheme for the end-node value.
        /// </summary>
        [MQTransmit]
        public decimal V_OBJ_ToNodePipe_Z
        {
            get { return m_V_OBJ_ToNodePipe_Z; }
            set 
            {
                m_V_OBJ_ToNodePipe_Z = value;
                modified( "V_OBJ_ToNodePipe_Z" );
            }
        }
        /// <summary>
        /// Nullable horizontal offset at the start node, exposed to YAML as FromOffset.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_FromHorizontalOffset
        {
            get { return m_OBJ_FromHorizontalOffset; }
            set 
            {
                m_OBJ_FromHorizontalOffset = value;
                modified( "OBJ_FromHorizontalOffset" );
            }
        }
        /// <summary>
        /// This alias keeps the decimal? type with no double conversion, so null and full decimal
        /// precision pass through unchanged. Writes go through OBJ_FromHorizontalOffset and are
        /// tracked under that name.
        /// </summary>
        [MQYaml]
        public decimal? FromOffset
        {
            get { return m_OBJ_FromHorizontalOffset; }
            set { OBJ_FromHorizontalOffset = value; }
        }
        /// <summary>
        /// Nullable horizontal offset at the end node, exposed to YAML as ToOffset.
        /// </summary>
        [MQTransmit]
        public decimal? OBJ_ToHorizontalOffset
        {
            get { return m_OBJ_ToHorizontalOffset; }
            set 
            {
                m_OBJ_ToHorizontalOffset = value;
                modified( "OBJ_ToHorizontalOffset" );
            }
        }
        /// <summary>
        /// Same as FromOffset: there is no type conversion, and writes are recorded as
        /// "OBJ_ToHorizontalOffset".
        /// </summary>
        [MQYaml]
        public decimal? ToOffset
        {
            get { return m_OBJ_ToHorizontalOffset; }
            set { OBJ_ToHorizontalOffset = value; }
        }
        #endregion // Getter und Setter
        #region XML-Schnittstelle

        /// <summary>
        /// Builds a delta: RN first, then each field in a fixed order, but only if IsFieldModified
        /// reports it changed. For example, after setting only OBJ_Key and OBJ_Size1, the message
        /// carries RN, OBJ_Key and OBJ_Size1. A modified field that is null is still handed to
        /// WriteAttribute as null; how that is rendered is left to XMLMessage. OBJ_PK is never
        /// written here.
        /// </summary>
        public override void WriteFields( XMLMessage xmlMessage )
        {
            // RN is written on every call, independent of any modification state. A message with
            // no changed fields therefore still carries the recalculation flag.
            xmlMessage.WriteAttribute( "RN", RecalculationNeeded );
            // Each attribute name must equal the matching ParseField case label, or the receiving
            // side will drop the value silently. The same string is also the one checked in
            // IsFieldModified.
            if( IsFieldModified( "OBJ_Project_FK" ) ) xmlMessage.WriteAttribute( "OBJ_Project_FK", OBJ_Project_FK );
            if( IsFieldModified( "OBJ_Key" ) ) xmlMessage.WriteAttribute( "OBJ_Key", OBJ_Key );
            if( IsFieldModified( "OBJ_Type" ) ) xmlMessage.WriteAttribute( "OBJ_Type", OBJ_Type );
            if( IsFieldModified( "OBJ_System" ) ) xmlMessage.WriteAttribute( "OBJ_System", OBJ_System );
            if( IsFieldModified( "OBJ_SectionType" ) ) xmlMessage.WriteAttribute( "OBJ_SectionType", OBJ_SectionType );
            if( IsFieldModified( "OBJ_Shape" ) ) xmlMessage.WriteAttribute( "OBJ_Shape", OBJ_Shape );
            if( IsFieldModified( "OBJ_Size1" ) ) xmlMessage.WriteAttribute( "OBJ_Size1", OBJ_Size1 );
            if( IsFieldModified( "OBJ_Size2" ) ) xmlMessage.WriteAttribute( "OBJ_Size2", OBJ_Size2 );
            if( IsFieldModified( "OBJ_Unit" ) ) xmlMessage.WriteAttribute( "OBJ_Unit", OBJ_Unit );
            if( IsFieldModified( "OBJ_Material" ) ) xmlMessage.WriteAttribute( "OBJ_Material", OBJ_Material );
            if( IsFieldModified( "OBJ_Length" ) ) xmlMessage.WriteAttribute( "OBJ_Length", OBJ_Length );
            if( IsFieldModified( "OBJ_FromNode_REF" ) ) xmlMessage.WriteAttribute( "OBJ_FromNode_REF", OBJ_FromNode_REF );
            if( IsFieldModified( "OBJ_ToNode_REF" ) ) xmlMessage.WriteAttribute( "OBJ_ToNode_REF", OBJ_ToNode_REF );
            if( IsFieldModified( "OBJ_Section_REF" ) ) xmlMessage.WriteAttribute( "OBJ_Section_REF", OBJ_Section_REF );
            if( IsFieldModified( "OBJ_FlowDir" ) ) xmlMessage.WriteAttribute( "OBJ_FlowDir", OBJ_FlowDir );
            // The geometry goes out under OBJ_Shape_WKT, which is the name SetShape marks when it
            // assigns new geometry.
            if( IsFieldModified( "OBJ_Shape_WKT" ) ) xmlMessage.WriteAttribute( "OBJ_Shape_WKT", OBJ_Shape_WKT );
            if( IsFieldModified( "OBJ_SortOrder" ) ) xmlMessage.WriteAttribute( "OBJ_SortOrder", OBJ_SortOrder );
            if( IsFieldModified( "nodeFromKey" ) ) xmlMessage.WriteAttribute( "nodeFromKey", nodeFromKey );
            if( IsFieldModified( "nodeToKey" ) ) xmlMessage.WriteAttribute( "nodeToKey", nodeToKey );
            if( IsFieldModified( "OBJ_City" ) ) xmlMessage.WriteAttribute( "OBJ_City", OBJ_City );
            if( IsFieldModified( "OBJ_Street" ) ) xmlMessage.WriteAttribute( "OBJ_Street", OBJ_Street );
            if( IsFieldModified( "OBJ_District" ) ) xmlMessage.WriteAttribute( "OBJ_District", OBJ_District );
            if( IsFieldModified( "OBJ_FromNodeDepth" ) ) xmlMessage.WriteAttribute( "OBJ_FromNodeDepth", OBJ_FromNodeDepth );
            if( IsFieldModified( "OBJ_FromNodeInvert" ) ) xmlMessage.WriteAttribute( "OBJ_FromNodeInvert", OBJ_FromNodeInvert );
            if( IsFieldModified( "OBJ_ToNodeDepth" ) ) xmlMessage.WriteAttribute( "OBJ_ToNodeDepth", OBJ_ToNodeDepth );
            if( IsFieldModified( "OBJ_ToNodeInvert" ) ) xmlMessage.WriteAttribute( "OBJ_ToNodeInvert", OBJ_ToNodeInvert );
            if( IsFieldModified( "OBJ_Profile" ) ) xmlMessage.WriteAttribute( "OBJ_Profile", OBJ_Profile );
            if( IsFieldModified( "OBJ_WasteWaterType" ) ) xmlMessage.WriteAttribute( "OBJ_WasteWaterType", OBJ_WasteWaterType );
            if( IsFieldModified( "OBJ_Drainage" ) ) xmlMessage.WriteAttribute( "OBJ_Drainage", OBJ_Drainage );
            if( IsFieldModified( "OBJ_ConstructionDate" ) ) xmlMessage.WriteAttribute( "OBJ_ConstructionDate", OBJ_ConstructionDate );
            if( IsFieldModified( "OBJ_Usage" ) ) xmlMessage.WriteAttribute( "OBJ_Usage", OBJ_Usage );
            if( IsFieldModified( "OBJ_Ownership" ) ) xmlMessage.WriteAttribute( "OBJ_Ownership", OBJ_Ownership );
            if( IsFieldModified( "OBJ_PipeLength" ) ) xmlMessage.WriteAttribute( "OBJ_PipeLength", OBJ_PipeLength );
            if( IsFieldModified( "OBJ_Group" ) ) xmlMessage.WriteAttribute( "OBJ_Group", OBJ_Group );
            if( IsFieldModified( "OBJ_AssetNumber" ) ) xmlMessage.WriteAttribute( "OBJ_AssetNumber", OBJ_AssetNumber );
            if( IsFieldModified( "OBJ_Spare1" ) ) xmlMessage.WriteAttribute( "OBJ_Spare1", OBJ_Spare1 );
            if( IsFieldModified( "OBJ_Spare2" ) ) xmlMessage.WriteAttribute( "OBJ_Spare2", OBJ_Spare2 );
            if( IsFieldModified( "OBJ_Spare3" ) ) xmlMessage.WriteAttribute( "OBJ_Spare3", OBJ_Spare3 );
            if( IsFieldModified( "OBJ_Spare4" ) ) xmlMessage.WriteAttribute( "OBJ_Spare4", OBJ_Spare4 );
            if( IsFieldModified( "OBJ_Spare5" ) ) xmlMessage.WriteAttribute( "OBJ_Spare5", OBJ_Spare5 );
            if( IsFieldModified( "OBJ_Spare6" ) ) xmlMessage.WriteAttribute( "OBJ_Spare6", OBJ_Spare6 );
            if( IsFieldModified( "OBJ_Spare7" ) ) xmlMessage.WriteAttribute( "OBJ_Spare7", OBJ_Spare7 );
            if( IsFieldModified( "OBJ_Spare8" ) ) xmlMessage.WriteAttribute( "OBJ_Spare8", OBJ_Spare8 );
            if( IsFieldModified( "OBJ_Spare9" ) ) xmlMessage.WriteAttribute( "OBJ_Spare9", OBJ_Spare9 );
            if( IsFieldModified( "OBJ_Spare10" ) ) xmlMessage.WriteAttribute( "OBJ_Spare10", OBJ_Spare10 );
            if( IsFieldModified( "OBJ_Spare14" ) ) xmlMessage.WriteAttribute( "OBJ_Spare14", OBJ_Spare14 );
            if( IsFieldModified( "OBJ_Memo" ) ) xmlMessage.WriteAttribute( "OBJ_Memo", OBJ_Memo );
            if( IsFieldModified( "OBJ_Locality" ) ) xmlMessage.WriteAttribute( "OBJ_Locality", OBJ_Locality );
            if( IsFieldModified( "OBJ_DrainageArea" ) ) xmlMessage.WriteAttribute( "OBJ_DrainageArea", OBJ_DrainageArea );
            if( IsFieldModified( "OBJ_PLRSuffix" ) ) xmlMessage.WriteAttribute( "OBJ_PLRSuffix", OBJ_PLRSuffix );
            if( IsFieldModified( "OBJ_GroupNo" ) ) xmlMessage.WriteAttribute( "OBJ_GroupNo", OBJ_GroupNo );
            if( IsFieldModified( "OBJ_RealLength" ) ) xmlMessage.WriteAttribute( "OBJ_RealLength", OBJ_RealLength );
            if( IsFieldModified( "OBJ_CMPLength" ) ) xmlMessage.WriteAttribute( "OBJ_CMPLength", OBJ_CMPLength );
            if( IsFieldModified( "OBJ_RenewDate" ) ) xmlMessage.WriteAttribute( "OBJ_RenewDate", OBJ_RenewDate );
            if( IsFieldModified( "OBJ_Number" ) ) xmlMessage.WriteAttribute( "OBJ_Number", OBJ_Number );
            if( IsFieldModified( "OBJ_Offset" ) ) xmlMessage.WriteAttribute( "OBJ_Offset", OBJ_Offset );
            if( IsFieldModified( "OBJ_Criticality" ) ) xmlMessage.WriteAttribute( "OBJ_Criticality", OBJ_Criticality );
            if( IsFieldModified( "OBJ_Surface" ) ) xmlMessage.WriteAttribute( "OBJ_Surface", OBJ_Surface );
            if( IsFieldModified( "OBJ_DataState" ) ) xmlMessage.WriteAttribute( "OBJ_DataState", OBJ_DataState );
            if( IsFieldModified( "OBJ_SectionID" ) ) xmlMessage.WriteAttribute( "OBJ_SectionID", OBJ_SectionID );
            if( IsFieldModified( "OBJ_Situation" ) ) xmlMessage.WriteAttribute( "OBJ_Situation", OBJ_Situation );
            if( IsFieldModified( "OBJ_ConnectionCertainty" ) ) xmlMessage.WriteAttribute( "OBJ_ConnectionCertainty", OBJ_ConnectionCertainty );
            if( IsFieldModified( "OBJ_FlowCertainty" ) ) xmlMessage.WriteAttribute( "OBJ_FlowCertainty", OBJ_FlowCertainty );
            if( IsFieldModified( "OBJ_Porous" ) ) xmlMessage.WriteAttribute( "OBJ_Porous", OBJ_Porous );
            if( IsFieldModified( "OBJ_Perforated" ) ) xmlMessage.WriteAttribute( "OBJ_Perforated", OBJ_Perforated );
            if( IsFieldModified( "OBJ_Size3" ) ) xmlMessage.WriteAttribute( "OBJ_Size3", OBJ_Size3 );
            if( IsFieldModified( "OBJ_Size4" ) ) xmlMessage.WriteAttribute( "OBJ_Size4", OBJ_Size4 );
            if( IsFieldModified( "OBJ_Lining" ) ) xmlMessage.WriteAttribute( "OBJ_Lining", OBJ_Lining );
            if( IsFieldModified( "OBJ_LiningMaterial" ) ) xmlMessage.WriteAttribute( "OBJ_LiningMaterial", OBJ_LiningMaterial );
            if( IsFieldModified( "OBJ_LiningType" ) ) xmlMessage.WriteAttribute( "OBJ_LiningType", OBJ_LiningType );
            if( IsFieldModified( "OBJ_Importance" ) ) xmlMessage.WriteAttribute( "OBJ_Importance", OBJ_Importance );
            if( IsFieldModified( "OBJ_Outfall" ) ) xmlMessage.WriteAttribute( "OBJ_Outfall", OBJ_Outfall );
            if( IsFieldModified( "OBJ_OldKey" ) ) xmlMessage.WriteAttribute( "OBJ_OldKey", OBJ_OldKey );
            if( IsFieldModified( "upstream_ddms_node" ) ) xmlMessage.WriteAttribute( "upstream_ddms_node", upstream_ddms_node );
            if( IsFieldModified( "downstream_ddms_node" ) ) xmlMessage.WriteAttribute( "downstream_ddms_node", downstream_ddms_node );
            // Only the transmitted spelling OBJ_ProtectionAreae is written. The YAML alias name
            // never appears in XML.
            if( IsFieldModified( "OBJ_ProtectionAreae" ) ) xmlMessage.WriteAttribute( "OBJ_ProtectionAreae", OBJ_ProtectionAreae );
            if( IsFieldModified( "OBJ_State" ) ) xmlMessage.WriteAttribute( "OBJ_State", OBJ_State );
            if( IsFieldModified( "OBJ_Geo_PositionAccuracy" ) ) xmlMessage.WriteAttribute( "OBJ_Geo_PositionAccuracy", OBJ_Geo_PositionAccuracy );
            if( IsFieldModified( "OBJ_Geo_HeightAccuracy" ) ) xmlMessage.WriteAttribute( "OBJ_Geo_HeightAccuracy", OBJ_Geo_HeightAccuracy );
            // The three V_ values are non-nullable, so when modified they always produce a
            // concrete bool or decimal attribute.
            if( IsFieldModified( "V_OBJ_ArrowReversed" ) ) xmlMessage.WriteAttribute( "V_OBJ_ArrowReversed", V_OBJ_ArrowReversed );
            if( IsFieldModified( "V_OBJ_FromNodePipe_Z" ) ) xmlMessage.WriteAttribute( "V_OBJ_FromNodePipe_Z", V_OBJ_FromNodePipe_Z );
            if( IsFieldModified( "V_OBJ_ToNodePipe_Z" ) ) xmlMessage.WriteAttribute( "V_OBJ_ToNodePipe_Z", V_OBJ_ToNodePipe_Z );
            if( IsFieldModified( "OBJ_FromHorizontalOffset" ) ) xmlMessage.WriteAttribute( "OBJ_FromHorizontalOffset", OBJ_FromHorizontalOffset );
            if( IsFieldModified( "OBJ_ToHorizontalOffset" ) ) xmlMessage.WriteAttribute( "OBJ_ToHorizontalOffset", OBJ_ToHorizontalOffset );
        }

        /// <summary>
        /// Parses one attribute from an XmlReader by name. Each case reads straight into the
        /// backing field through an out argument, bypassing the property setter, and then calls
        /// modified itself so the result matches a setter call. There is no default branch, so
        /// unknown names, including OBJ_PK, are ignored without error. Because every parsed field
        /// is marked modified, a later WriteFields on the same instance re-emits it.
        /// </summary>
        public override void ParseField( string fieldName, XmlReader reader )
        {
            switch( fieldName )
            {
                // RecalculationNeeded is a property and cannot be passed as out, so the value goes
                // through a local first. RN is not reported to modified, matching WriteFields,
                // which sends it unconditionally.
                case "RN" : bool RNOutValue; ReadContentAs( out RNOutValue, reader ); RecalculationNeeded = RNOutValue; break;
                // The out argument targets m_OBJ_Project_FK directly, so no setter logic runs. The
                // explicit modified call that follows is what makes the field count as changed.
                case "OBJ_Project_FK": ReadContentAs( out m_OBJ_Project_FK, reader ); modified( "OBJ_Project_FK" ); break;
                case "OBJ_Key": ReadContentAs( out m_OBJ_Key, reader ); modified( "OBJ_Key" ); break;
                case "OBJ_Type": ReadContentAs( out m_OBJ_Type, reader ); modified( "OBJ_Type" ); break;
                case "OBJ_System": ReadContentAs( out m_OBJ_System, reader ); modified( "OBJ_System" ); break;
                case "OBJ_SectionType": ReadContentAs( out m_OBJ_SectionType, reader ); modified( "OBJ_SectionType" ); break;
                // Parsing OBJ_Shape marks it modified, so an incoming message that carries it
                // makes IsUpdateProfileRequired return true afterwards.
                case "OBJ_Shape": ReadContentAs( out m_OBJ_Shape, reader ); modified( "OBJ_Shape" ); break;
                case "OBJ_Size1": ReadContentAs( out m_OBJ_Size1, reader ); modified( "OBJ_Size1" ); break;
                case "OBJ_Size2": ReadContentAs( out m_OBJ_Size2, reader ); modified( "OBJ_Size2" ); break;
                case "OBJ_Unit": ReadContentAs( out m_OBJ_Unit, reader ); modified( "OBJ_Unit" ); break;
                case "OBJ_Material": ReadContentAs( out m_OBJ_Material, reader ); modified( "OBJ_Material" ); break;
                case "OBJ_Length": ReadContentAs( out m_OBJ_Length, reader ); modified( "OBJ_Length" ); break;
                // The nullable Guid links are read straight into their Guid? fields. The
                // ReadContentAs overload chosen by the out type does the conversion.
                case "OBJ_FromNode_REF": ReadContentAs( out m_OBJ_FromNode_REF, reader ); modified( "OBJ_FromNode_REF" ); break;
                case "OBJ_ToNode_REF": ReadContentAs( out m_OBJ_ToNode_REF, reader ); modified( "OBJ_ToNode_REF" ); break;
                case "OBJ_Section_REF": ReadContentAs( out m_OBJ_Section_REF, reader ); modified( "OBJ_Section_REF" ); break;
                case "OBJ_FlowDir": ReadContentAs( out m_OBJ_FlowDir, reader ); modified( "OBJ_FlowDir" ); break;
                case "OBJ_Shape_WKT": ReadContentAs( out m_OBJ_Shape_WKT, reader ); modified( "OBJ_Shape_WKT" ); break;
                case "OBJ_SortOrder": ReadContentAs( out m_OBJ_SortOrder, reader ); modified( "OBJ_SortOrder" ); break;
                case "nodeFromKey": ReadContentAs( out m_nodeFromKey, reader ); modified( "nodeFromKey" ); break;
                case "nodeToKey": ReadContentAs( out m_nodeToKey, reader ); modified( "nodeToKey" ); break;
                case "OBJ_City": ReadContentAs( out m_OBJ_City, reader ); modified( "OBJ_City" ); break;
                case "OBJ_Street": ReadContentAs( out m_OBJ_Street, reader ); modified( "OBJ_Street" ); break;
                case "OBJ_District": ReadContentAs( out m_OBJ_District, reader ); modified( "OBJ_District" ); break;
                case "OBJ_FromNodeDepth": ReadContentAs( out m_OBJ_FromNodeDepth, reader ); modified( "OBJ_FromNodeDepth" ); break;
                case "OBJ_FromNodeInvert": ReadContentAs( out m_OBJ_FromNodeInvert, reader ); modified( "OBJ_FromNodeInvert" ); break;
                case "OBJ_ToNodeDepth": ReadContentAs( out m_OBJ_ToNodeDepth, reader ); modified( "OBJ_ToNodeDepth" ); break;
                case "OBJ_ToNodeInvert": ReadContentAs( out m_OBJ_ToNodeInvert, reader ); modified( "OBJ_ToNodeInvert" ); break;
                case "OBJ_Profile": ReadContentAs( out m_OBJ_Profile, reader ); modified( "OBJ_Profile" ); break;
                case "OBJ_WasteWaterType": ReadContentAs( out m_OBJ_WasteWaterType, reader ); modified( "OBJ_WasteWaterType" ); break;
                case "OBJ_Drainage": ReadContentAs( out m_OBJ_Drainage, reader ); modified( "OBJ_Drainage" ); break;
                // DateTime? fields use the ReadContentAs overload for nullable dates, picked by
                // the field type.
                case "OBJ_ConstructionDate": ReadContentAs( out m_OBJ_ConstructionDate, reader ); modified( "OBJ_ConstructionDate" ); break;
                case "OBJ_Usage": ReadContentAs( out m_OBJ_Usage, reader ); modified( "OBJ_Usage" ); break;
                case "OBJ_Ownership": ReadContentAs( out m_OBJ_Ownership, reader ); modified( "OBJ_Ownership" ); break;
                case "OBJ_PipeLength": ReadContentAs( out m_OBJ_PipeLength, reader ); modified( "OBJ_PipeLength" ); break;
                case "OBJ_Group": ReadContentAs( out m_OBJ_Group, reader ); modified( "OBJ_Group" ); break;
                case "OBJ_AssetNumber": ReadContentAs( out m_OBJ_AssetNumber, reader ); modified( "OBJ_AssetNumber" ); break;
                case "OBJ_Spare1": ReadContentAs( out m_OBJ_Spare1, reader ); modified( "OBJ_Spare1" ); break;
                case "OBJ_Spare2": ReadContentAs( out m_OBJ_Spare2, reader ); modified( "OBJ_Spare2" ); break;
                case "OBJ_Spare3": ReadContentAs( out m_OBJ_Spare3, reader ); modified( "OBJ_Spare3" ); break;
                case "OBJ_Spare4": ReadContentAs( out m_OBJ_Spare4, reader ); modified( "OBJ_Spare4" ); break;
                case "OBJ_Spare5": ReadContentAs( out m_OBJ_Spare5, reader ); modified( "OBJ_Spare5" ); break;
                case "OBJ_Spare6": ReadContentAs( out m_OBJ_Spare6, reader ); modified( "OBJ_Spare6" ); break;
                case "OBJ_Spare7": ReadContentAs( out m_OBJ_Spare7, reader ); modified( "OBJ_Spare7" ); break;
                case "OBJ_Spare8": ReadContentAs( out m_OBJ_Spare8, reader ); modified( "OBJ_Spare8" ); break;
                case "OBJ_Spare9": ReadContentAs( out m_OBJ_Spare9, reader ); modified( "OBJ_Spare9" ); break;
                case "OBJ_Spare10": ReadContentAs( out m_OBJ_Spare10, reader ); modified( "OBJ_Spare10" ); break;
                case "OBJ_Spare14": ReadContentAs( out m_OBJ_Spare14, reader ); modified( "OBJ_Spare14" ); break;
                case "OBJ_Memo": ReadContentAs( out m_OBJ_Memo, reader ); modified( "OBJ_Memo" ); break;
                case "OBJ_Locality": ReadContentAs( out m_OBJ_Locality, reader ); modified( "OBJ_Locality" ); break;
                case "OBJ_DrainageArea": ReadContentAs( out m_OBJ_DrainageArea, reader ); modified( "OBJ_DrainageArea" ); break;
                case "OBJ_PLRSuffix": ReadContentAs( out m_OBJ_PLRSuffix, reader ); modified( "OBJ_PLRSuffix" ); break;
                case "OBJ_GroupNo": ReadContentAs( out m_OBJ_GroupNo, reader ); modified( "OBJ_GroupNo" ); break;
                case "OBJ_RealLength": ReadContentAs( out m_OBJ_RealLength, reader ); modified( "OBJ_RealLength" ); break;
                case "OBJ_CMPLength": ReadContentAs( out m_OBJ_CMPLength, reader ); modified( "OBJ_CMPLength" ); break;
                case "OBJ_RenewDate": ReadContentAs( out m_OBJ_RenewDate, reader ); modified( "OBJ_RenewDate" ); break;
                case "OBJ_Number": ReadContentAs( out m_OBJ_Number, reader ); modified( "OBJ_Number" ); break;
                case "OBJ_Offset": ReadContentAs( out m_OBJ_Offset, reader ); modified( "OBJ_Offset" ); break;
                case "OBJ_Criticality": ReadContentAs( out m_OBJ_Criticality, reader ); modified( "OBJ_Criticality" ); break;
                case "OBJ_Surface": ReadContentAs( out m_OBJ_Surface, reader ); modified( "OBJ_Surface" ); break;
                case "OBJ_DataState": ReadContentAs( out m_OBJ_DataState, reader ); modified( "OBJ_DataState" ); break;
                case "OBJ_SectionID": ReadContentAs( out m_OBJ_SectionID, reader ); modified( "OBJ_SectionID" ); break;
                case "OBJ_Situation": ReadContentAs( out m_OBJ_Situation, reader ); modified( "OBJ_Situation" ); break;
                case "OBJ_ConnectionCertainty": ReadContentAs( out m_OBJ_ConnectionCertainty, reader ); modified( "OBJ_ConnectionCertainty" ); break;
                case "OBJ_FlowCertainty": ReadContentAs( out m_OBJ_FlowCertainty, reader ); modified( "OBJ_FlowCertainty" ); break;
                case "OBJ_Porous": ReadContentAs( out m_OBJ_Porous, reader ); modified( "OBJ_Porous" ); break;
                case "OBJ_Perforated": ReadContentAs( out m_OBJ_Perforated, reader ); modified( "OBJ_Perforated" ); break;
                case "OBJ_Size3": ReadContentAs( out m_OBJ_Size3, reader ); modified( "OBJ_Size3" ); break;
                case "OBJ_Size4": ReadContentAs( out m_OBJ_Size4, reader ); modified( "OBJ_Size4" ); break;
                case "OBJ_Lining": ReadContentAs( out m_OBJ_Lining, reader ); modified( "OBJ_Lining" ); break;
                case "OBJ_LiningMaterial": ReadContentAs( out m_OBJ_LiningMaterial, reader ); modified( "OBJ_LiningMaterial" ); break;
                case "OBJ_LiningType": ReadContentAs( out m_OBJ_LiningType, reader ); modified( "OBJ_LiningType" ); break;
                case "OBJ_Importance": ReadContentAs( out m_OBJ_Importance, reader ); modified( "OBJ_Importance" ); break;
                case "OBJ_Outfall": ReadContentAs( out m_OBJ_Outfall, reader ); modified( "OBJ_Outfall" ); break;
                case "OBJ_OldKey": ReadContentAs( out m_OBJ_OldKey, reader ); modified( "OBJ_OldKey" ); break;
                case "upstream_ddms_node": ReadContentAs( out m_upstream_ddms_node, reader ); modified( "upstream_ddms_node" ); break;
                case "downstream_ddms_node": ReadContentAs( out m_downstream_ddms_node, reader ); modified( "downstream_ddms_node" ); break;
                case "OBJ_ProtectionAreae": ReadContentAs( out m_OBJ_ProtectionAreae, reader ); modified( "OBJ_ProtectionAreae" ); break;
                case "OBJ_State": ReadContentAs( out m_OBJ_State, reader ); modified( "OBJ_State" ); break;
                case "OBJ_Geo_PositionAccuracy": ReadContentAs( out m_OBJ_Geo_PositionAccuracy, reader ); modified( "OBJ_Geo_PositionAccuracy" ); break;
                case "OBJ_Geo_HeightAccuracy": ReadContentAs( out m_OBJ_Geo_HeightAccuracy, reader ); modified( "OBJ_Geo_HeightAccuracy" ); break;
                // The non-nullable V_ fields are read into bool and decimal members, so these
                // cases reach different ReadContentAs overloads from the nullable ones above.
                case "V_OBJ_ArrowReversed": ReadContentAs( out m_V_OBJ_ArrowReversed, reader ); modified( "V_OBJ_ArrowReversed" ); break;
                case "V_OBJ_FromNodePipe_Z": ReadContentAs( out m_V_OBJ_FromNodePipe_Z, reader ); modified( "V_OBJ_FromNodePipe_Z" ); break;
                case "V_OBJ_ToNodePipe_Z": ReadContentAs( out m_V_OBJ_ToNodePipe_Z, reader ); modified( "V_OBJ_ToNodePipe_Z" ); break;
                case "OBJ_FromHorizontalOffset": ReadContentAs( out m_OBJ_FromHorizontalOffset, reader ); modified( "OBJ_FromHorizontalOffset" ); break;
                case "OBJ_ToHorizontalOffset": ReadContentAs( out m_OBJ_ToHorizontalOffset, reader ); modified( "OBJ_ToHorizontalOffset" ); break;
            }
        }

        /// <summary>
        /// Same dispatch table as the reader overload, but the value comes from an already
        /// extracted string. The two switches must list the same names and targets: a field added
        /// to only one would parse in one path and be dropped silently in the other.
        /// </summary>
        public override void ParseField( string fieldName, string content )
        {
            switch( fieldName )
            {
                // As in the reader overload, RN goes through a local, is assigned to the property,
                // and is not reported to modified.
                case "RN" : bool RNOutValue; ReadContentAs( out RNOutValue, content ); RecalculationNeeded = RNOutValue; break;
                case "OBJ_Project_FK": ReadContentAs( out m_OBJ_Project_FK, content ); modified( "OBJ_Project_FK" ); break;
                case "OBJ_Key": ReadContentAs( out m_OBJ_Key, content ); modified( "OBJ_Key" ); break;
                case "OBJ_Type": ReadContentAs( out m_OBJ_Type, content ); modified( "OBJ_Type" ); break;
                case "OBJ_System": ReadContentAs( out m_OBJ_System, content ); modified( "OBJ_System" ); break;
                case "OBJ_SectionType": ReadContentAs( out m_OBJ_SectionType, content ); modified( "OBJ_SectionType" ); break;
                case "OBJ_Shape": ReadContentAs( out m_OBJ_Shape, content ); modified( "OBJ_Shape" ); break;
                case "OBJ_Size1": ReadContentAs( out m_OBJ_Size1, content ); modified( "OBJ_Size1" ); break;
                case "OBJ_Size2": ReadContentAs( out m_OBJ_Size2, content ); modified( "OBJ_Size2" ); break;
                case "OBJ_Unit": ReadContentAs( out m_OBJ_Unit, content ); modified( "OBJ_Unit" ); break;
                case "OBJ_Material": ReadContentAs( out m_OBJ_Material, content ); modified( "OBJ_Material" ); break;
                case "OBJ_Length": ReadContentAs( out m_OBJ_Length, content ); modified( "OBJ_Length" ); break;
                case "OBJ_FromNode_REF": ReadContentAs( out m_OBJ_FromNode_REF, content ); modified( "OBJ_FromNode_REF" ); break;
                case "OBJ_ToNode_REF": ReadContentAs( out m_OBJ_ToNode_REF, content ); modified( "OBJ_ToNode_REF" ); break;
                case "OBJ_Section_REF": ReadContentAs( out m_OBJ_Section_REF, content ); modified( "OBJ_Section_REF" ); break;
                case "OBJ_FlowDir": ReadContentAs( out m_OBJ_FlowDir, content ); modified( "OBJ_FlowDir" ); break;
                // Parsing geometry from a string updates the same field GetShape returns and
                // records "OBJ_Shape_WKT" as modified.
                case "OBJ_Shape_WKT": ReadContentAs( out m_OBJ_Shape_WKT, content ); modified( "OBJ_Shape_WKT" ); break;
                case "OBJ_SortOrder": ReadContentAs( out m_OBJ_SortOrder, content ); modified( "OBJ_SortOrder" ); break;
                case "nodeFromKey": ReadContentAs( out m_nodeFromKey, content ); modified( "nodeFromKey" ); break;
                case "nodeToKey": ReadContentAs( out m_nodeToKey, content ); modified( "nodeToKey" ); break;
                case "OBJ_City": ReadContentAs( out m_OBJ_City, content ); modified( "OBJ_City" ); break;
                case "OBJ_Street": ReadContentAs( out m_OBJ_Street, content ); modified( "OBJ_Street" ); break;
                case "OBJ_District": ReadContentAs( out m_OBJ_District, content ); modified( "OBJ_District" ); break;
                case "OBJ_FromNodeDepth": ReadContentAs( out m_OBJ_FromNodeDepth, content ); modified( "OBJ_FromNodeDepth" ); break;
                case "OBJ_FromNodeInvert": ReadContentAs( out m_OBJ_FromNodeInvert, content ); modified( "OBJ_FromNodeInvert" ); break;
                case "OBJ_ToNodeDepth": ReadContentAs( out m_OBJ_ToNodeDepth, content ); modified( "OBJ_ToNodeDepth" ); break;
                case "OBJ_ToNodeInvert": ReadContentAs( out m_OBJ_ToNodeInvert, content ); modified( "OBJ_ToNodeInvert" ); break;
                case "OBJ_Profile": ReadContentAs( out m_OBJ_Profile, content ); modified( "OBJ_Profile" ); break;
                case "OBJ_WasteWaterType": ReadContentAs( out m_OBJ_WasteWaterType, content ); modified( "OBJ_WasteWaterType" ); break;
                case "OBJ_Drainage": ReadContentAs( out m_OBJ_Drainage, content ); modified( "OBJ_Drainage" ); break;
                case "OBJ_ConstructionDate": ReadContentAs( out m_OBJ_ConstructionDate, content ); modified( "OBJ_ConstructionDate" ); break;
                case "OBJ_Usage": ReadContentAs( out m_OBJ_Usage, content ); modified( "OBJ_Usage" ); break;
                case "OBJ_Ownership": ReadContentAs( out m_OBJ_Ownership, content ); modified( "OBJ_Ownership" ); break;
                case "OBJ_PipeLength": ReadContentAs( out m_OBJ_PipeLength, content ); modified( "OBJ_PipeLength" ); break;
                case "OBJ_Group": ReadContentAs( out m_OBJ_Group, content ); modified( "OBJ_Group" ); break;
                case "OBJ_AssetNumber": ReadContentAs( out m_OBJ_AssetNumber, content ); modified( "OBJ_AssetNumber" ); break;
                case "OBJ_Spare1": ReadContentAs( out m_OBJ_Spare1, content ); modified( "OBJ_Spare1" ); break;
                case "OBJ_Spare2": ReadContentAs( out m_OBJ_Spare2, content ); modified( "OBJ_Spare2" ); break;
                case "OBJ_Spare3": ReadContentAs( out m_OBJ_Spare3, content ); modified( "OBJ_Spare3" ); break;
                case "OBJ_Spare4": ReadContentAs( out m_OBJ_Spare4, content ); modified( "OBJ_Spare4" ); break;
                case "OBJ_Spare5": ReadContentAs( out m_OBJ_Spare5, content ); modified( "OBJ_Spare5" ); break;
                case "OBJ_Spare6": ReadContentAs( out m_OBJ_Spare6, content ); modified( "OBJ_Spare6" ); break;
                case "OBJ_Spare7": ReadContentAs( out m_OBJ_Spare7, content ); modified( "OBJ_Spare7" ); break;
                case "OBJ_Spare8": ReadContentAs( out m_OBJ_Spare8, content ); modified( "OBJ_Spare8" ); break;
                case "OBJ_Spare9": ReadContentAs( out m_OBJ_Spare9, content ); modified( "OBJ_Spare9" ); break;
                case "OBJ_Spare10": ReadContentAs( out m_OBJ_Spare10, content ); modified( "OBJ_Spare10" ); break;
                case "OBJ_Spare14": ReadContentAs( out m_OBJ_Spare14, content ); modified( "OBJ_Spare14" ); break;
                case "OBJ_Memo": ReadContentAs( out m_OBJ_Memo, content ); modified( "OBJ_Memo" ); break;
                case "OBJ_Locality": ReadContentAs( out m_OBJ_Locality, content ); modified( "OBJ_Locality" ); break;
                case "OBJ_DrainageArea": ReadContentAs( out m_OBJ_DrainageArea, content ); modified( "OBJ_DrainageArea" ); break;
                case "OBJ_PLRSuffix": ReadContentAs( out m_OBJ_PLRSuffix, content ); modified( "OBJ_PLRSuffix" ); break;
                case "OBJ_GroupNo": ReadContentAs( out m_OBJ_GroupNo, content ); modified( "OBJ_GroupNo" ); break;
                case "OBJ_RealLength": ReadContentAs( out m_OBJ_RealLength, content ); modified( "OBJ_RealLength" ); break;
                case "OBJ_CMPLength": ReadContentAs( out m_OBJ_CMPLength, content ); modified( "OBJ_CMPLength" ); break;
                case "OBJ_RenewDate": ReadContentAs( out m_OBJ_RenewDate, content ); modified( "OBJ_RenewDate" ); break;
                case "OBJ_Number": ReadContentAs( out m_OBJ_Number, content ); modified( "OBJ_Number" ); break;
                case "OBJ_Offset": ReadContentAs( out m_OBJ_Offset, content ); modified( "OBJ_Offset" ); break;
                case "OBJ_Criticality": ReadContentAs( out m_OBJ_Criticality, content ); modified( "OBJ_Criticality" ); break;
                case "OBJ_Surface": ReadContentAs( out m_OBJ_Surface, content ); modified( "OBJ_Surface" ); break;
                case "OBJ_DataState": ReadContentAs( out m_OBJ_DataState, content ); modified( "OBJ_DataState" ); break;
                case "OBJ_SectionID": ReadContentAs( out m_OBJ_SectionID, content ); modified( "OBJ_SectionID" ); break;
                case "OBJ_Situation": ReadContentAs( out m_OBJ_Situation, content ); modified( "OBJ_Situation" ); break;
                case "OBJ_ConnectionCertainty": ReadContentAs( out m_OBJ_ConnectionCertainty, content ); modified( "OBJ_ConnectionCertainty" ); break;
                case "OBJ_FlowCertainty": ReadContentAs( out m_OBJ_FlowCertainty, content ); modified( "OBJ_FlowCertainty" ); break;
                case "OBJ_Porous": ReadContentAs( out m_OBJ_Porous, content ); modified( "OBJ_Porous" ); break;
                case "OBJ_Perforated": ReadContentAs( out m_OBJ_Perforated, content ); modified( "OBJ_Perforated" ); break;
                case "OBJ_Size3": ReadContentAs( out m_OBJ_Size3, content ); modified( "OBJ_Size3" ); break;
                case "OBJ_Size4": ReadContentAs( out m_OBJ_Size4, content ); modified( "OBJ_Size4" ); break;
                case "OBJ_Lining": ReadContentAs( out m_OBJ_Lining, content ); modified( "OBJ_Lining" ); break;
                case "OBJ_LiningMaterial": ReadContentAs( out m_OBJ_LiningMaterial, content ); modified( "OBJ_LiningMaterial" ); break;
                case "OBJ_LiningType": ReadContentAs( out m_OBJ_LiningType, content ); modified( "OBJ_LiningType" ); break;
                case "OBJ_Importance": ReadContentAs( out m_OBJ_Importance, content ); modified( "OBJ_Importance" ); break;
                case "OBJ_Outfall": ReadContentAs( out m_OBJ_Outfall, content ); modified( "OBJ_Outfall" ); break;
                case "OBJ_OldKey": ReadContentAs( out m_OBJ_OldKey, content ); modified( "OBJ_OldKey" ); break;
                case "upstream_ddms_node": ReadContentAs( out m_upstream_ddms_node, content ); modified( "upstream_ddms_node" ); break;
                case "downstream_ddms_node": ReadContentAs( out m_downstream_ddms_node, content ); modified( "downstream_ddms_node" ); break;
                case "OBJ_ProtectionAreae": ReadContentAs( out m_OBJ_ProtectionAreae, content ); modified( "OBJ_ProtectionAreae" ); break;
                case "OBJ_State": ReadContentAs( out m_OBJ_State, content ); modified( "OBJ_State" ); break;
                case "OBJ_Geo_PositionAccuracy": ReadContentAs( out m_OBJ_Geo_PositionAccuracy, content ); modified( "OBJ_Geo_PositionAccuracy" ); break;
                case "OBJ_Geo_HeightAccuracy": ReadContentAs( out m_OBJ_Geo_HeightAccuracy, content ); modified( "OBJ_Geo_HeightAccuracy" ); break;
                case "V_OBJ_ArrowReversed": ReadContentAs( out m_V_OBJ_ArrowReversed, content ); modified( "V_OBJ_ArrowReversed" ); break;
                case "V_OBJ_FromNodePipe_Z": ReadContentAs( out m_V_OBJ_FromNodePipe_Z, content ); modified( "V_OBJ_FromNodePipe_Z" ); break;
                case "V_OBJ_ToNodePipe_Z": ReadContentAs( out m_V_OBJ_ToNodePipe_Z, content ); modified( "V_OBJ_ToNodePipe_Z" ); break;
                case "OBJ_FromHorizontalOffset": ReadContentAs( out m_OBJ_FromHorizontalOffset, content ); modified( "OBJ_FromHorizontalOffset" ); break;
                // This is the last case; any attribute name not listed above falls out of the
                // switch with no effect.
                case "OBJ_ToHorizontalOffset": ReadContentAs( out m_OBJ_ToHorizontalOffset, content ); modified( "OBJ_ToHorizontalOffset" ); break;
            }
        }
        #endregion // XML-Schnittstelle
        #region Helpers

        /// <summary>
        /// Returns the WKT geometry field, not OBJ_Shape. It pairs with SetShape, which writes the
        /// same member.
        /// </summary>
        public override string GetShape()
        {
            return m_OBJ_Shape_WKT;
        }

        /// <summary>
        /// Name-based access to every field under its transmitted name, plus OBJ_PK. The getter
        /// boxes the property value, so a nullable with no value comes back as null. An unknown
        /// name also returns null, so a null result cannot tell a missing field from an unknown
        /// name.
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
                switch( fieldName )
                {
                    // OBJ_PK can be read here even though WriteFields and ParseField never carry
                    // it.
                    case "OBJ_PK": return OBJ_PK;
                    case "OBJ_Project_FK": return OBJ_Project_FK;
                    case "OBJ_Key": return OBJ_Key;
                    case "OBJ_Type": return OBJ_Type;
                    case "OBJ_System": return OBJ_System;
                    case "OBJ_SectionType": return OBJ_SectionType;
                    case "OBJ_Shape": return OBJ_Shape;
                    case "OBJ_Size1": return OBJ_Size1;
                    case "OBJ_Size2": return OBJ_Size2;
                    case "OBJ_Unit": return OBJ_Unit;
                    case "OBJ_Material": return OBJ_Material;
                    case "OBJ_Length": return OBJ_Length;
                    case "OBJ_FromNode_REF": return OBJ_FromNode_REF;
                    case "OBJ_ToNode_REF": return OBJ_ToNode_REF;
                    case "OBJ_Section_REF": return OBJ_Section_REF;
                    case "OBJ_FlowDir": return OBJ_FlowDir;
                    case "OBJ_Shape_WKT": return OBJ_Shape_WKT;
                    case "OBJ_SortOrder": return OBJ_SortOrder;
                    case "nodeFromKey": return nodeFromKey;
                    case "nodeToKey": return nodeToKey;
                    case "OBJ_City": return OBJ_City;
                    case "OBJ_Street": return OBJ_Street;
                    case "OBJ_District": return OBJ_District;
                    case "OBJ_FromNodeDepth": return OBJ_FromNodeDepth;
                    case "OBJ_FromNodeInvert": return OBJ_FromNodeInvert;
                    case "OBJ_ToNodeDepth": return OBJ_ToNodeDepth;
                    case "OBJ_ToNodeInvert": return OBJ_ToNodeInvert;
                    case "OBJ_Profile": return OBJ_Profile;
                    case "OBJ_WasteWaterType": return OBJ_WasteWaterType;
                    case "OBJ_Drainage": return OBJ_Drainage;
                    case "OBJ_ConstructionDate": return OBJ_ConstructionDate;
                    case "OBJ_Usage": return OBJ_Usage;
                    case "OBJ_Ownership": return OBJ_Ownership;
                    case "OBJ_PipeLength": return OBJ_PipeLength;
                    case "OBJ_Group": return OBJ_Group;
                    case "OBJ_AssetNumber": return OBJ_AssetNumber;
                    case "OBJ_Spare1": return OBJ_Spare1;
                    case "OBJ_Spare2": return OBJ_Spare2;
                    case "OBJ_Spare3": return OBJ_Spare3;
                    case "OBJ_Spare4": return OBJ_Spare4;
                    case "OBJ_Spare5": return OBJ_Spare5;
                    case "OBJ_Spare6": return OBJ_Spare6;
                    case "OBJ_Spare7": return OBJ_Spare7;
                    case "OBJ_Spare8": return OBJ_Spare8;
                    case "OBJ_Spare9": return OBJ_Spare9;
                    case "OBJ_Spare10": return OBJ_Spare10;
                    case "OBJ_Spare14": return OBJ_Spare14;
                    case "OBJ_Memo": return OBJ_Memo;
                    case "OBJ_Locality": return OBJ_Locality;
                    case "OBJ_DrainageArea": return OBJ_DrainageArea;
                    case "OBJ_PLRSuffix": return OBJ_PLRSuffix;
                    case "OBJ_GroupNo": return OBJ_GroupNo;
                    case "OBJ_RealLength": return OBJ_RealLength;
                    case "OBJ_CMPLength": return OBJ_CMPLength;
                    case "OBJ_RenewDate": return OBJ_RenewDate;
                    case "OBJ_Number": return OBJ_Number;
                    case "OBJ_Offset": return OBJ_Offset;
                    case "OBJ_Criticality": return OBJ_Criticality;
                    case "OBJ_Surface": return OBJ_Surface;
                    case "OBJ_DataState": return OBJ_DataState;
                    case "OBJ_SectionID": return OBJ_SectionID;
                    case "OBJ_Situation": return OBJ_Situation;
                    case "OBJ_ConnectionCertainty": return OBJ_ConnectionCertainty;
                    case "OBJ_FlowCertainty": return OBJ_FlowCertainty;
                    case "OBJ_Porous": return OBJ_Porous;
                    case "OBJ_Perforated": return OBJ_Perforated;
                    case "OBJ_Size3": return OBJ_Size3;
                    case "OBJ_Size4": return OBJ_Size4;
                    case "OBJ_Lining": return OBJ_Lining;
                    case "OBJ_LiningMaterial": return OBJ_LiningMaterial;
                    case "OBJ_LiningType": return OBJ_LiningType;
                    case "OBJ_Importance": return OBJ_Importance;
                    case "OBJ_Outfall": return OBJ_Outfall;
                    case "OBJ_OldKey": return OBJ_OldKey;
                    case "upstream_ddms_node": return upstream_ddms_node;
                    case "downstream_ddms_node": return downstream_ddms_node;
                    // Only the transmitted spelling works as a key; "OBJ_ProtectionArea" falls
                    // through to the default.
                    case "OBJ_ProtectionAreae": return OBJ_ProtectionAreae;
                    case "OBJ_State": return OBJ_State;
                    case "OBJ_Geo_PositionAccuracy": return OBJ_Geo_PositionAccuracy;
                    case "OBJ_Geo_HeightAccuracy": return OBJ_Geo_HeightAccuracy;
                    case "V_OBJ_ArrowReversed": return V_OBJ_ArrowReversed;
                    case "V_OBJ_FromNodePipe_Z": return V_OBJ_FromNodePipe_Z;
                    case "V_OBJ_ToNodePipe_Z": return V_OBJ_ToNodePipe_Z;
                    case "OBJ_FromHorizontalOffset": return OBJ_FromHorizontalOffset;
                    case "OBJ_ToHorizontalOffset": return OBJ_ToHorizontalOffset;
                    // Unknown names return null rather than throwing.
                    default: return null;
                }
            }
            // The setter converts the incoming object through Converter and assigns via the
            // property, so every case except OBJ_PK also calls modified. There is no default
            // branch: an unknown name changes nothing and raises nothing.
            set
            {
                switch( fieldName )
                {
                    // Both non-nullable Guid properties use ToGuidOrEmpty, which fits a target
                    // that cannot hold null. Setting OBJ_PK here does not mark anything modified,
                    // because its setter never calls modified.
                    case "OBJ_PK": OBJ_PK = Converter.ToGuidOrEmpty( value ); break;
                    case "OBJ_Project_FK": OBJ_Project_FK = Converter.ToGuidOrEmpty( value ); break;
                    // String fields use an as-cast. Any non-string value, such as a boxed int 5,
                    // becomes null rather than "5", and the field is still marked modified, now
                    // holding null.
                    case "OBJ_Key": OBJ_Key = value as string; break;
                    case "OBJ_Type": OBJ_Type = value as string; break;
                    case "OBJ_System": OBJ_System = value as string; break;
                    case "OBJ_SectionType": OBJ_SectionType = value as string; break;
                    case "OBJ_Shape": OBJ_Shape = value as string; break;
                    // Every nullable decimal field in this setter passes the same second argument,
                    // 4, to ToDecimalNullable. A new decimal field should follow the same call for
                    // consistent conversion.
                    case "OBJ_Size1": OBJ_Size1 = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_Size2": OBJ_Size2 = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_Unit": OBJ_Unit = value as string; break;
                    case "OBJ_Material": OBJ_Material = value as string; break;
                    case "OBJ_Length": OBJ_Length = Converter.ToDecimalNullable( value, 4 ); break;
                    // The nullable Guid links use Converter.ToGuid. The non-nullable id and
                    // project key use ToGuidOrEmpty instead.
                    case "OBJ_FromNode_REF": OBJ_FromNode_REF = Converter.ToGuid( value ); break;
                    case "OBJ_ToNode_REF": OBJ_ToNode_REF = Converter.ToGuid( value ); break;
                    case "OBJ_Section_REF": OBJ_Section_REF = Converter.ToGuid( value ); break;
                    // Nullable ints use ToIntNullable, matching their int? properties.
                    case "OBJ_FlowDir": OBJ_FlowDir = Converter.ToIntNullable( value ); break;
                    case "OBJ_Shape_WKT": OBJ_Shape_WKT = value as string; break;
                    case "OBJ_SortOrder": OBJ_SortOrder = Converter.ToIntNullable( value ); break;
                    case "nodeFromKey": nodeFromKey = value as string; break;
                    case "nodeToKey": nodeToKey = value as string; break;
                    case "OBJ_City": OBJ_City = value as string; break;
                    case "OBJ_Street": OBJ_Street = value as string; break;
                    case "OBJ_District": OBJ_District = value as string; break;
                    case "OBJ_FromNodeDepth": OBJ_FromNodeDepth = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_FromNodeInvert": OBJ_FromNodeInvert = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_ToNodeDepth": OBJ_ToNodeDepth = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_ToNodeInvert": OBJ_ToNodeInvert = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_Profile": OBJ_Profile = value as string; break;
                    case "OBJ_WasteWaterType": OBJ_WasteWaterType = value as string; break;
                    case "OBJ_Drainage": OBJ_Drainage = value as string; break;
                    // Both DateTime? fields go through Converter.ToDateTime.
                    case "OBJ_ConstructionDate": OBJ_ConstructionDate = Converter.ToDateTime( value ); break;
                    case "OBJ_Usage": OBJ_Usage = value as string; break;
                    case "OBJ_Ownership": OBJ_Ownership = value as string; break;
                    case "OBJ_PipeLength": OBJ_PipeLength = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_Group": OBJ_Group = value as string; break;
                    case "OBJ_AssetNumber": OBJ_AssetNumber = value as string; break;
                    case "OBJ_Spare1": OBJ_Spare1 = value as string; break;
                    case "OBJ_Spare2": OBJ_Spare2 = value as string; break;
                    case "OBJ_Spare3": OBJ_Spare3 = value as string; break;
                    case "OBJ_Spare4": OBJ_Spare4 = value as string; break;
                    case "OBJ_Spare5": OBJ_Spare5 = value as string; break;
                    case "OBJ_Spare6": OBJ_Spare6 = value as string; break;
                    case "OBJ_Spare7": OBJ_Spare7 = value as string; break;
                    case "OBJ_Spare8": OBJ_Spare8 = value as string; break;
                    case "OBJ_Spare9": OBJ_Spare9 = value as string; break;
                    case "OBJ_Spare10": OBJ_Spare10 = value as string; break;
                    // OBJ_Spare14 is the one spare converted as a decimal. The string spares use
                    // the as-cast.
                    case "OBJ_Spare14": OBJ_Spare14 = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_Memo": OBJ_Memo = value as string; break;
                    case "OBJ_Locality": OBJ_Locality = value as string; break;
                    case "OBJ_DrainageArea": OBJ_DrainageArea = value as string; break;
                    case "OBJ_PLRSuffix": OBJ_PLRSuffix = value as string; break;
                    case "OBJ_GroupNo": OBJ_GroupNo = value as string; break;
                    case "OBJ_RealLength": OBJ_RealLength = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_CMPLength": OBJ_CMPLength = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_RenewDate": OBJ_RenewDate = Converter.ToDateTime( value ); break;
                    case "OBJ_Number": OBJ_Number = value as string; break;
                    case "OBJ_Offset": OBJ_Offset = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_Criticality": OBJ_Criticality = value as string; break;
                    case "OBJ_Surface": OBJ_Surface = value as string; break;
                    case "OBJ_DataState": OBJ_DataState = value as string; break;
                    case "OBJ_SectionID": OBJ_SectionID = value as string; break;
                    case "OBJ_Situation": OBJ_Situation = value as string; break;
                    case "OBJ_ConnectionCertainty": OBJ_ConnectionCertainty = value as string; break;
                    case "OBJ_FlowCertainty": OBJ_FlowCertainty = value as string; break;
                    case "OBJ_Porous": OBJ_Porous = value as string; break;
                    case "OBJ_Perforated": OBJ_Perforated = value as string; break;
                    case "OBJ_Size3": OBJ_Size3 = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_Size4": OBJ_Size4 = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_Lining": OBJ_Lining = value as string; break;
                    case "OBJ_LiningMaterial": OBJ_LiningMaterial = value as string; break;
                    case "OBJ_LiningType": OBJ_LiningType = value as string; break;
                    case "OBJ_Importance": OBJ_Importance = value as string; break;
                    case "OBJ_Outfall": OBJ_Outfall = value as string; break;
                    case "OBJ_OldKey": OBJ_OldKey = value as string; break;
                    case "upstream_ddms_node": upstream_ddms_node = value as string; break;
                    case "downstream_ddms_node": downstream_ddms_node = value as string; break;
                    // Assigning here goes through the OBJ_ProtectionAreae setter, so the change is
                    // recorded under that spelling.
                    case "OBJ_ProtectionAreae": OBJ_ProtectionAreae = value as string; break;
                    case "OBJ_State": OBJ_State = value as string; break;
                    case "OBJ_Geo_PositionAccuracy": OBJ_Geo_PositionAccuracy = value as string; break;
                    case "OBJ_Geo_HeightAccuracy": OBJ_Geo_HeightAccuracy = value as string; break;
                    // The non-nullable flag uses Converter.ToBool, since the target cannot take
                    // null.
                    case "V_OBJ_ArrowReversed": V_OBJ_ArrowReversed = Converter.ToBool( value ); break;
                    // The two non-nullable decimals use ToDecimal with an extra 0m argument, the
                    // same value as their field initializers, instead of the nullable variant used
                    // elsewhere.
                    case "V_OBJ_FromNodePipe_Z": V_OBJ_FromNodePipe_Z = Converter.ToDecimal( value, 4, 0m ); break;
                    case "V_OBJ_ToNodePipe_Z": V_OBJ_ToNodePipe_Z = Converter.ToDecimal( value, 4, 0m ); break;
                    // The horizontal offsets are nullable decimals and use ToDecimalNullable with
                    // the same argument, 4, as the other nullable decimals.
                    case "OBJ_FromHorizontalOffset": OBJ_FromHorizontalOffset = Converter.ToDecimalNullable( value, 4 ); break;
                    case "OBJ_ToHorizontalOffset": OBJ_ToHorizontalOffset = Converter.ToDecimalNullable( value, 4 ); break;
                }
            }
        }
        #endregion // Helpers
    }
}
