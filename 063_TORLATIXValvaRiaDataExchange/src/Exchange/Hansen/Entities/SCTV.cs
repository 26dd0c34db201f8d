using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    /// <summary>
    /// CCTV inspection section
    /// </summary>
    internal abstract class SCTV : BaseAccessDataExchangeModel, ICloneable
    {
        /// <summary>
        /// CCTVFlex meter data for this section
        /// </summary>
        internal SectionHansen CCTVFLEXData { get; set; }


        /// <summary>
        /// Every mapped node and address column reads or writes through DownstreamNode,
        /// UpstreamNode and Address instead of storing its own value. The objects must therefore
        /// exist before the exchange layer touches any of those columns. If they are missing, the
        /// first get or set throws a NullReferenceException and no value is read or written. The
        /// same applies if a caller later sets one of these properties to null. The depth columns
        /// go one level deeper, through Depth.Value and Depth.UnitOfMeasure, and the node house
        /// number, street and suffix columns go through the node's Address. Those inner objects are
        /// not created in this constructor, so they have to come from the node type itself or be
        /// assigned before use. CCTVFLEXData is not created here and stays null until assigned. It
        /// carries no exchange name, so it is not one of the mapped columns.
        /// </summary>
        public SCTV()
        {
            // Create the node before any DN* column is assigned. Because the wrapper properties
            // only forward to this object, replacing it later with another SectionNodeInfo
            // switches all eight DN* columns at once. The new values come from the replacement
            // node, not from earlier writes.
            DownstreamNode = new SectionNodeInfo();
            // This plays the same role for the UP* columns. Keep it in step with the downstream
            // node so that both ends of the section can be filled in any order. Assigning a node
            // shared with DownstreamNode would make the DN* and UP* columns read and write the
            // same values.
            UpstreamNode = new SectionNodeInfo();
            // The section address backs DISTRICT, HOUSENO, STREET and SUFFIX. It is a separate
            // object from each node's own address, so setting STREET does not change DNSTREET or
            // UPSTREET, and the reverse also holds.
            Address = new HansenAddressInfo();
        }

        /// <summary>
        /// Inspected section downstream node
        /// </summary>
        public SectionNodeInfo DownstreamNode { get; set; }

        /// <summary>
        /// Downstream node asset type
        /// </summary>
        [DataExchangeName("DNASSETYPE")]
        public string __Dnassetype { get => this.DownstreamNode.AssetType; set => this.DownstreamNode.AssetType = value; }

        /// <summary>
        /// Dowstream node depth
        /// </summary>
        [DataExchangeName("DNDEPTH")]
        public decimal? __Dndepth { get => this.DownstreamNode.Depth.Value; set => this.DownstreamNode.Depth.Value = value; }

        /// <summary>
        /// Downstream node depth unit of measure
        /// </summary>
        [DataExchangeName("DNDEPTHUOM")]
        public string __Dndepthuom { get => this.DownstreamNode.Depth.UnitOfMeasure; set => this.DownstreamNode.Depth.UnitOfMeasure = value; }

        /// <summary>
        /// Downstream node Grade to Invert
        /// </summary>
        [DataExchangeName("DNGRADETOINVERT")]
        public decimal? __Dndgradetoinvert { get => this.DownstreamNode.GradeToInvert; set => this.DownstreamNode.GradeToInvert = value; }

        /// <summary>
        /// Downstream node house number
        /// </summary>
        [DataExchangeName("DNHOUSENO")]
        public string __Dnhouseno { get => this.DownstreamNode.Address.HouseNumber; set => this.DownstreamNode.Address.HouseNumber = value; }

        /// <summary>
        /// Downstream node ID
        /// </summary>
        [DataExchangeName("DNID")]
        public string __Dnid { get => this.DownstreamNode.Id; set => this.DownstreamNode.Id = value; }

        /// <summary>
        /// Downstream node Rim to Grade
        /// </summary>
        [DataExchangeName("DNRIMTOGRADE")]
        public decimal? __Dnrimtograde { get => this.DownstreamNode.RimToGrade; set => this.DownstreamNode.RimToGrade = value; }

        /// <summary>
        /// Downstream node street name
        /// </summary>
        [DataExchangeName("DNSTREET")]
        public string __Dnstreet { get => this.DownstreamNode.Address.Street; set => this.DownstreamNode.Address.Street = value; }

        /// <summary>
        /// Downstream node suffix
        /// </summary>
        [DataExchangeName("DNSUFFIX")]
        public string __Dnsuffix { get => this.DownstreamNode.Address.SuffixOrStreetType; set => this.DownstreamNode.Address.SuffixOrStreetType = value; }

        /// <summary>
        /// Inspected section upstream node
        /// </summary>
        public SectionNodeInfo UpstreamNode { get; set; }

        /// <summary>
        /// Upstream node asset type
        /// </summary>
        [DataExchangeName("UPASSETYPE")]
        public string Upassetype { get => this.UpstreamNode.AssetType; set => this.UpstreamNode.AssetType = value; }

        /// <summary>
        /// Upstream node depth
        /// </summary>
        [DataExchangeName("UPDEPTH")]
        public decimal? __Updepth { get => this.UpstreamNode.Depth.Value; set => this.UpstreamNode.Depth.Value = value; }

        /// <summary>
        /// Upstream node depth unit of measure
        /// </summary>
        [DataExchangeName("UPDEPTHUOM")]
        public string __UpdepthUom { get => this.UpstreamNode.Depth.UnitOfMeasure; set => this.UpstreamNode.Depth.UnitOfMeasure = value; }

        /// <summary>
        /// Upstream node Grade to Invert
        /// </summary>
        [DataExchangeName("UPGRADETOINVERT")]
        public decimal? __Upgradetoinvert { get => this.UpstreamNode.GradeToInvert; set => this.UpstreamNode.GradeToInvert = value; }

        /// <summary>
        /// Upstream node Rim to Grade
        /// </summary>
        [DataExchangeName("UPRIMTOGRADE")]
        public decimal? __Uprimtograde { get => this.UpstreamNode.RimToGrade; set => this.UpstreamNode.RimToGrade = value; }

        /// <summary>
        /// Upstream node house number
        /// </summary>
        [DataExchangeName("UPHOUSENO")]
        public string __Uphouseno { get => this.UpstreamNode.Address.HouseNumber; set => this.UpstreamNode.Address.HouseNumber = value; }

        /// <summary>
        /// Upstream node ID  
        /// </summary>
        [DataExchangeName("UPID")]
        public string __Upid { get => this.UpstreamNode.Id; set => this.UpstreamNode.Id = value; }

        /// <summary>
        /// Upstream node street name 
        /// </summary>
        [DataExchangeName("UPSTREET")]
        public string __Upstreet { get => this.UpstreamNode.Address.Street; set => this.UpstreamNode.Address.Street = value; }

        /// <summary>
        /// Upstream node address suffix
        /// </summary>
        [DataExchangeName("UPSUFFIX")]
        public string __Upsuffix { get => this.UpstreamNode.Address.SuffixOrStreetType; set => this.UpstreamNode.Address.SuffixOrStreetType = value; }

        /// <summary>
        /// Inspected section address
        /// </summary>
        public HansenAddressInfo Address { get; set; }

        /// <summary>
        /// Section geographical District
        /// </summary>
        [DataExchangeName("DISTRICT")]
        public string __District { get => this.Address.District; set => this.Address.District = value; }

        /// <summary>
        /// House number
        /// </summary>
        [DataExchangeName("HOUSENO")]
        public string __Houseno { get => this.Address.HouseNumber; set => this.Address.HouseNumber = value; }

        /// <summary>
        /// Street
        /// </summary>
        [DataExchangeName("STREET")]
        public string __Street { get => this.Address.Street; set => this.Address.Street = value; }

        /// <summary>
        /// Suffix
        /// </summary>
        [DataExchangeName("SUFFIX")]
        public string __Suffix { get => this.Address.SuffixOrStreetType; set => this.Address.SuffixOrStreetType = value; }

        /// <summary>
        /// Work activity key
        /// </summary>
        [DataExchangeName("ActKey")]
        public long? Actkey { get; set; }

        /// <summary>
        /// Work company key
        /// </summary>
        [DataExchangeName("COMPKEY")]
        public long? Compkey { get; set; }

        /// <summary>
        /// Work team group key
        /// </summary>
        [DataExchangeName("GRPKEY")]
        public long? Grpkey { get; set; }

        /// <summary>
        /// Work date, time and equipment used for performing the survey in the field (history index)
        /// </summary>
        [DataExchangeName("HistKey")]
        public long? Histkey { get; set; }

        /// <summary>
        /// Work inspection key 
        /// </summary>
        [DataExchangeName("INSPKEY")]
        public long? Inspkey { get; set; }

        /// <summary>
        /// Inspection additional location info
        /// </summary>
        [DataExchangeName("ADDLOC")]
        public string Addloc { get; set; }

        /// <summary>
        /// System area
        /// </summary>
        [DataExchangeName("AREA")]
        public string Area { get; set; }

        /// <summary>
        /// Result category
        /// </summary>
        [DataExchangeName("CATEGORY")]
        public string Category { get; set; }

        /// <summary>
        /// Section cleaned date
        /// </summary>
        [DataExchangeName("CLEANED")]
        public DateTime? Cleaned { get; set; }

        /// <summary>
        /// Location where the flushed line was extracted before inspection
        /// </summary>
        [DataExchangeName("CLNOUTLOC")]
        public string Clnoutloc { get; set; }

        /// <summary>
        /// Comments
        /// </summary>
        [DataExchangeName("Comments")]
        public string Comments { get; set; }

        /// <summary>
        /// Inspection end date
        /// </summary>
        [DataExchangeName("COMPDATE")]
        public DateTime? Compdate { get; set; }

        /// <summary>
        /// Inspection progress status
        /// </summary>
        [DataExchangeName("COMPLETED")]
        public string Completed { get; set; }

        /// <summary>
        /// Some system general condition
        /// </summary>
        [DataExchangeName("CONDITION")]
        public string Condition { get; set; }

        /// <summary>
        ///  Identifies the team that did the inspection
        /// </summary>
        [DataExchangeName("CREW")]
        public string Crew { get; set; }

        /// <summary>
        /// Supervisor of a specific crew that is assigned to goal
        /// </summary>
        [DataExchangeName("CREWLEAD")]
        public string Crewlead { get; set; }

        /// <summary>
        /// The name of the customer that is responsible for this unit
        /// </summary>
        [DataExchangeName("CUSTOMER")]
        public string Customer { get; set; }

        /// <summary>
        /// Inspection direction
        /// </summary>
        [DataExchangeName("DIRECTION")]
        public string Direction { get; set; }

        /// <summary>
        /// Inspection flow control
        /// </summary>
        [DataExchangeName("FLOWCONTROL")]
        public string FlowControl { get; set; }

        /// <summary>
        /// Infiltration Flow Depth
        /// </summary>
        [DataExchangeName("FLOWDEPTH")]
        public decimal? Flowdepth { get; set; }

        /// <summary>
        /// Section height
        /// </summary>
        [DataExchangeName("HT")]
        public decimal? Ht { get; set; }

        /// <summary>
        /// Unit of measure for section height
        /// </summary>
        [DataExchangeName("HTUOM")]
        public string HTUom { get; set; }

        /// <summary>
        /// System installation date
        /// </summary>
        [DataExchangeName("INSTDATE")]
        public DateTime? InstallationDate { get; set; }

        /// <summary>
        /// Joint distance
        /// </summary>
        [DataExchangeName("JOINTSPACE")]
        public decimal? Jointspace { get; set; }

        /// <summary>
        /// Unit of measure for distance
        /// </summary>
        [DataExchangeName("JTLENUOM")]
        public string JointLengthUom { get; set; }

        /// <summary>
        /// Joint type
        /// </summary>
        [DataExchangeName("JOINTTYPE")]
        public string Jointtype { get; set; }

        /// <summary>
        /// Inspected section length
        /// </summary>
        [DataExchangeName("LENGTH")]
        public decimal? Length { get; set; }

        /// <summary>
        /// Unit of measure for length
        /// </summary>
        [DataExchangeName("LENGTHUOM")]
        public string LengthUom { get; set; }

        /// <summary>
        /// Section location
        /// </summary>
        [DataExchangeName("LOCATION")]
        public string Location { get; set; }

        /// <summary>
        /// Information about the rehabilitation method
        /// </summary>
        [DataExchangeName("LININGMETHOD")]
        public string LiningMethod { get; set; }

        /// <summary>
        /// Video media format
        /// </summary>
        [DataExchangeName("MEDIAFORM")]
        public string Mediaform { get; set; }

        /// <summary>
        /// Video media number
        /// </summary>
        [DataExchangeName("MEDIANO")]
        public string Mediano { get; set; }

        /// <summary>
        /// Starting point on the video
        /// </summary>
        [DataExchangeName("MEDIASTART")]
        public string Mediastart { get; set; }

        /// <summary>
        /// Ending point on the video
        /// </summary>
        [DataExchangeName("MEDIASTOP")]
        public string Mediastop { get; set; }

        /// <summary>
        /// Section pipe material
        /// </summary>
        [DataExchangeName("MATERIAL")]
        public string Material { get; set; }

        /// <summary>
        /// Number of service taps
        /// </summary>
        [DataExchangeName("NOTAPS")]
        public decimal? Notaps { get; set; }

        /// <summary>
        /// Notes
        /// </summary>
        [DataExchangeName("NOTES")]
        public string Notes { get; set; }

        /// <summary>
        /// The name of the owner that is responsible for this unit
        /// </summary>
        [DataExchangeName("OWNER")]
        public string Owner { get; set; }
        [DataExchangeName("PIPEDET")]
        public string Pipedet { get; set; }

        /// <summary>
        /// Section pipe size
        /// </summary>
        [DataExchangeName("PIPESIZE")]
        public decimal? Pipesize { get; set; }

        /// <summary>
        /// Unit of measure for pipe size
        /// </summary>
        [DataExchangeName("PIPESIZEUOM")]
        public string PipesizeUom { get; set; }

        /// <summary>
        /// Lateral indicator
        /// </summary>
        [DataExchangeName("PLLNO")]
        public string Pllno { get; set; }
        
        /// <summary>
        /// Identifies preliminary cleaning
        /// </summary>
        [DataExchangeName("PRECLEAN")]
        public string Preclean { get; set; }

        /// <summary>
        /// Indicates where pressure testing was performed (Obsolete)
        /// </summary>
        [DataExchangeName("PRESSURE")]
        public string Pressure { get; set; }

        /// <summary>
        /// Designated depth of the proposed line (Obsolete)
        /// </summary>
        [DataExchangeName("PROPLINEDEPTH")]
        public decimal? Proplinedepth { get; set; }

        /// <summary>
        /// Unit of measure for the designated depth of the proposed line
        /// </summary>
        [DataExchangeName("PROPLINEDEPTHUOM")]
        public string ProplinedepthUom { get; set; }

        /// <summary>
        /// Some system purpose
        /// </summary>
        [DataExchangeName("PURPOSE")]
        public string Purpose { get; set; }

        /// <summary>
        /// Year when the segment was last rehabilitated
        /// </summary>
        [DataExchangeName("REHABYEAR")]
        public int? RehabYear { get; set; }

        /// <summary>
        /// Result of observation
        /// </summary>
        [DataExchangeName("RESULT")]
        public string Result { get; set; }

        /// <summary>
        /// Section is against flow (reverse) 
        /// </summary>
        [DataExchangeName("REVERSE")]
        public string Reverse { get; set; }

        /// <summary>
        /// Some system service type
        /// </summary>
        [DataExchangeName("SERVTYPE")]
        public string Servtype { get; set; }

        /// <summary>
        /// Cross section shape
        /// </summary>
        [DataExchangeName("SHAPE")]
        public string Shape { get; set; }

        /// <summary>
        /// For example, subdivision map sheet number used to identify the location where the work is performed
        /// </summary>
        [DataExchangeName("SHEETNO")]
        public string SheetNumber { get; set; }

        /// <summary>
        /// Inspection start date
        /// </summary>
        [DataExchangeName("STARTDATE")]
        public DateTime Startdate { get; set; }
        

        /// <summary>
        /// System subarea
        /// </summary>
        [DataExchangeName("SUBAREA")]
        public string Subarea { get; set; }

        /// <summary>
        /// Type of pipe surface
        /// </summary>
        [DataExchangeName("SURFACE")]
        public string Surface { get; set; }

        /// <summary>
        /// Service tap distance
        /// </summary>
        [DataExchangeName("TAPDIST")]
        public decimal? Tapdist { get; set; }

        /// <summary>
        /// Unit of measure for tap distance
        /// </summary>
        [DataExchangeName("TAPDISTUOM")]
        public string TapdistUom { get; set; }

        /// <summary>
        /// Tap from
        /// </summary>
        [DataExchangeName("TAPFROM")]
        public string Tapfrom { get; set; }

        /// <summary>
        /// Tap house number
        /// </summary>
        [DataExchangeName("TAPHOUSENO")]
        public string Taphouseno { get; set; }

        /// <summary>
        /// Tap street name
        /// </summary>
        [DataExchangeName("TAPSTREET")]
        public string Tapstreet { get; set; }

        /// <summary>
        /// Tap suffix
        /// </summary>
        [DataExchangeName("TAPSUFFIX")]
        public string Tapsuffix { get; set; }

        /// <summary>
        /// Work inspection purpose
        /// </summary>
        [DataExchangeName("USE")]
        public string Use { get; set; }

        /// <summary>
        /// Video media operator
        /// </summary>
        [DataExchangeName("VIDOP")]
        public string Vidop { get; set; }

        /// <summary>
        /// Weather conditions at the time of inspection
        /// </summary>
        [DataExchangeName("WEATHER")]
        public string Weather { get; set; }

        /// <summary>
        /// System width 
        /// </summary>
        [DataExchangeName("WIDTH")]
        public decimal? Width { get; set; }

        /// <summary>
        /// Unit of measure for width
        /// </summary>
        [DataExchangeName("WIDTHUOM")]
        public string WidthUom { get; set; }

        /// <summary>
        /// X coordinate
        /// </summary>
        [DataExchangeName("XCOORD")]
        public string Xcoord { get; set; }

        /// <summary>
        /// Y coordinate
        /// </summary>
        [DataExchangeName("YCOORD")]
        public string Ycoord { get; set; }

        /// <summary>
        /// Z coordinate
        /// </summary>
        [DataExchangeName("ZCOORD")]
        public string Zcoord { get; set; }

        /// <summary>
        /// Returns a copy of the runtime type. Cloning a NewSectionExtendedHansen yields a
        /// NewSectionExtendedHansen with NEWINSPNO and INSPNO copied, so callers may cast the
        /// result back to the concrete class.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies fields one level deep. Strings, numbers, dates and nullable
            // values end up independent in the copy. DownstreamNode, UpstreamNode, Address,
            // CCTVFLEXData and the observation list of the derived class remain shared between
            // original and copy. A write through a wrapper such as __Dnid, __Street or
            // __UpdepthUom on the clone is therefore also visible on the original, because both
            // point at the same node or address object. For example, setting the clone's DNID to a
            // new value makes the original's DNID return that value too. Meanwhile, setting the
            // clone's LENGTH or COMPKEY leaves the original unchanged. To edit node or address
            // columns independently, assign a new SectionNodeInfo or HansenAddressInfo to the
            // clone first and then fill it. Adding items to the clone's observation list likewise
            // adds them to the original's list unless a new list is assigned.
            return this.MemberwiseClone();
        }
    }
}
