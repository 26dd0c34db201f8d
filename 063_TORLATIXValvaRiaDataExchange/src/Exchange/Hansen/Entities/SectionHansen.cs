/*
 * Models one section inspection record for the Hansen exchange as a flat set of attribute-named
 * members laid over a few nested value objects. The constructor builds every nested object: two
 * node records, an address and seven measured quantities. Most double-underscore members are
 * pass-through accessors that read and write straight into those objects, so filling the flat
 * names also fills the structured view. SectionNodeInfo supplies the upstream and downstream
 * records, each with its own address and depth. The extended record and the observations hang off
 * the section as separately named members.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("CCTVFLEX")]
    internal class SectionHansen : BaseAccessDataExchangeModel
    {
        /// <summary>
        /// Every nested object is created here because the flat accessors below dereference them
        /// without null checks. If DownstreamNode were null, reading or setting __Dnid would throw
        /// NullReferenceException. Assigning null to any of these objects later brings the same
        /// failure back. Assigning a new instance makes the flat accessors read and write the new
        /// one.
        /// </summary>
        public SectionHansen()
        {
            DownstreamNode = new SectionNodeInfo();
            UpstreamNode = new SectionNodeInfo();
            Length = new UOMValue();
            Width = new UOMValue();
            Height = new UOMValue();
            JointLength = new UOMValue();
            PipeSize = new UOMValue();
            PropertyLineDepth = new UOMValue();
            TapDistance = new UOMValue();
            Address = new HansenAddressInfo();
        }

                /// <summary>
                /// Unlike the mapped members, this flag is internal and has no DataExchangeName
                /// paired with it.
                /// </summary>
                internal bool IsFromNewSCTV { get; set; }

                /// <summary>
                /// The constructor does not create this, so it stays null until assigned.
                /// SectionObservations is the same.
                /// </summary>
                [DataExchangeName("SRCESCTV")]
        public SectionExtendedHansen SectionExtended { get; set; }

        [DataExchangeName("SRCESMFO")]
        public List<SectionObservationHansen> SectionObservations { get; set; }


        /// <summary>
        /// The node records carry no exchange name themselves; their data arrives through the __Dn*
        /// and __Up* accessors.
        /// </summary>
        public SectionNodeInfo DownstreamNode { get; set; }

        public SectionNodeInfo UpstreamNode { get; set; }

        // 代表下游
        [DataExchangeName("DNHOUSENO")]
        public string __Dnhouseno { get => DownstreamNode.__HouseNo; set => DownstreamNode.__HouseNo = value; }
        [DataExchangeName("DNID")]
        public string __Dnid { get => DownstreamNode.Id; set => DownstreamNode.Id = value; }
        /// <summary>
        /// Depth is split across two flat members, the number and the unit, both landing in the
        /// same UOMValue. For example, setting 4.5 and "FT" makes DownstreamNode.Depth print as
        /// "4.5 FT".
        /// </summary>
        [DataExchangeName("DNDEPTH")]
        public decimal? __Dndepth { get => DownstreamNode.Depth.Value; set => DownstreamNode.Depth.Value = value; }
        [DataExchangeName("DNDEPTHUOM")]
        public string __Dndepthuom { get => DownstreamNode.Depth.UnitOfMeasure; set => DownstreamNode.Depth.UnitOfMeasure = value; }
        [DataExchangeName("DNGRADETOINVERT")]
        public decimal? __Dngradetoinvert { get => DownstreamNode.GradeToInvert; set => DownstreamNode.GradeToInvert = value; }
        [DataExchangeName("DNPOSTDIR")]
        public string __Dnpostdir { get => DownstreamNode.PostDir; set => DownstreamNode.PostDir = value; }
        [DataExchangeName("DNPREDIR")]
        public string __Dnpredir { get => DownstreamNode.PreDir; set => DownstreamNode.PreDir = value; }
        /// <summary>
        /// The downstream block maps RIMTOGRADE, while the upstream block maps RIMTOINVERT. So each
        /// node gets a different one of the two rim measurements from a flat member, and its other
        /// one stays null unless set directly.
        /// </summary>
        [DataExchangeName("DNRIMTOGRADE")]
        public decimal? __Dnrimtograde { get => DownstreamNode.RimToGrade; set => DownstreamNode.RimToGrade = value; }
        /// <summary>
        /// Street, house number and suffix pass through SectionNodeInfo's own forwarding members
        /// into that node's HansenAddressInfo, two hops deep.
        /// </summary>
        [DataExchangeName("DNSTREET")]
        public string __Dnstreet { get => DownstreamNode.__Street; set => DownstreamNode.__Street = value; }
        [DataExchangeName("DNSUFFIX")]
        public string __Dnsuffix { get => DownstreamNode.__Suffix; set => DownstreamNode.__Suffix = value; }
        [DataExchangeName("DNTYPE")]
        public string __Dntype { get => DownstreamNode.Type; set => DownstreamNode.Type = value; }

        //       代表上游
        [DataExchangeName("UPDEPTH")]
        public decimal? __Updepth { get => UpstreamNode.Depth.Value; set => UpstreamNode.Depth.Value = value; }
        [DataExchangeName("UPDEPTHUOM")]
        public string __Updepthuom { get => UpstreamNode.Depth.UnitOfMeasure; set => UpstreamNode.Depth.UnitOfMeasure = value; }
        [DataExchangeName("UPGRADETOINVERT")]
        public decimal? __Upgradetoinvert { get => UpstreamNode.GradeToInvert; set => UpstreamNode.GradeToInvert = value; }
        /// <summary>
        /// These write into UpstreamNode.Address, which is a separate HansenAddressInfo from the
        /// downstream node's and from the section's own Address.
        /// </summary>
        [DataExchangeName("UPHOUSENO")]
        public string __Uphouseno { get => UpstreamNode.__HouseNo; set => UpstreamNode.__HouseNo = value; }
        [DataExchangeName("UPID")]
        public string __Upid { get => UpstreamNode.Id; set => UpstreamNode.Id = value; }
        [DataExchangeName("UPPOSTDIR")]
        public string __Uppostdir { get => UpstreamNode.PostDir; set => UpstreamNode.PostDir = value; }
        [DataExchangeName("UPPREDIR")]
        public string __Uppredir { get => UpstreamNode.PreDir; set => UpstreamNode.PreDir = value; }
        [DataExchangeName("UPRIMTOINVERT")]
        public decimal? __Uprimtoinvert { get => UpstreamNode.RimToInvert; set => UpstreamNode.RimToInvert = value; }
        [DataExchangeName("UPSTREET")]
        public string __Upstreet { get => UpstreamNode.__Street; set => UpstreamNode.__Street = value; }
        [DataExchangeName("UPSUFFIX")]
        public string __Upsuffix { get => UpstreamNode.__Suffix; set => UpstreamNode.__Suffix = value; }
        [DataExchangeName("UPTYPE")]
        public string __Uptype { get => UpstreamNode.Type; set => UpstreamNode.Type = value; }

        /// <summary>
        /// This is the section-level address. DISTRICT and CITY exist only here; the nodes expose
        /// only house number, street and suffix.
        /// </summary>
        public HansenAddressInfo Address { get; set; }

        [DataExchangeName("DISTRICT")]
        public string __District { get => Address.District; set => Address.District = value; }
        [DataExchangeName("CITY")]
        public string __City { get => Address.City; set => Address.City = value; }
        [DataExchangeName("HOUSENO")]
        public string __Houseno { get => Address.HouseNumber; set => Address.HouseNumber = value; }
        [DataExchangeName("STREET")]
        public string __Street { get => Address.Street; set => Address.Street = value; }
        [DataExchangeName("SUFFIX")]
        public string __Suffix { get => Address.SuffixOrStreetType; set => Address.SuffixOrStreetType = value; }

        /// <summary>
        /// Each quantity is split into a value and a unit member below. The value is a nullable
        /// decimal and the unit a free string, so nothing here requires a unit to accompany a
        /// value.
        /// </summary>
        public UOMValue Length { get; set; }
        public UOMValue Height { get; set; }
        public UOMValue Width { get; set; }
        public UOMValue JointLength { get; set; }
        public UOMValue PipeSize { get; set; }
        public UOMValue PropertyLineDepth { get; set; }
        public UOMValue TapDistance { get; set; }

        [DataExchangeName("LENGTH")]
        public decimal? __Length { get => Length.Value; set => Length.Value = value; }
        [DataExchangeName("LENGTHUOM")]
        public string __Lengthuom { get => Length.UnitOfMeasure; set => Length.UnitOfMeasure = value; }
        [DataExchangeName("HT")]
        public decimal? __Ht { get => Height.Value; set => Height.Value = value; }
        [DataExchangeName("HTUOM")]
        public string __Htuom { get => Height.UnitOfMeasure; set => Height.UnitOfMeasure = value; }
        [DataExchangeName("WIDTH")]
        public decimal? __Width { get => Width.Value; set => Width.Value = value; }
        [DataExchangeName("WIDTHUOM")]
        public string __Widthuom { get => Width.UnitOfMeasure; set => Width.UnitOfMeasure = value; }
        /// <summary>
        /// JOINTSPACE and JTLENUOM have different stems, yet both target JointLength.
        /// </summary>
        [DataExchangeName("JOINTSPACE")]
        public decimal? __Jointspace { get => JointLength.Value; set => JointLength.Value = value; }
        [DataExchangeName("JTLENUOM")]
        public string __Jtlenuom { get => JointLength.UnitOfMeasure; set => JointLength.UnitOfMeasure = value; }
        [DataExchangeName("PIPESIZE")]
        public decimal? __Pipesize { get => PipeSize.Value; set => PipeSize.Value = value; }
        [DataExchangeName("PIPESIZEUOM")]
        public string __Pipesizeuom { get => PipeSize.UnitOfMeasure; set => PipeSize.UnitOfMeasure = value; }
        [DataExchangeName("PROPLNDEPTH")]
        public decimal? __Proplinedepth { get => PropertyLineDepth.Value; set => PropertyLineDepth.Value = value; }
        [DataExchangeName("PROPLNDEPTHUOM")]
        public string __Proplndepthuom { get => PropertyLineDepth.UnitOfMeasure; set => PropertyLineDepth.UnitOfMeasure = value; }
        [DataExchangeName("TAPDIST")]
        public decimal? __Tapdist { get => TapDistance.Value; set => TapDistance.Value = value; }
        [DataExchangeName("TAPDISTUOM")]
        public string __Tapdistuom { get => TapDistance.UnitOfMeasure; set => TapDistance.UnitOfMeasure = value; }


        /// <summary>
        /// From here on, the members are plain auto-properties that hold their own data instead of
        /// forwarding into nested objects.
        /// </summary>
        [DataExchangeName("ActKey")]
        public long? Actkey { get; set; } // 可选
        [DataExchangeName("CATEGORY")]
        public string Category { get; set; }
        [DataExchangeName("CATID")]
        public string Catid { get; set; }
        [DataExchangeName("CLEANED")]
        public System.DateTime? Cleaned { get; set; } // 可选
        [DataExchangeName("CLNOUTLOC")]
        public string Clnoutloc { get; set; }
        [DataExchangeName("COMPKEY")]
        public long? Compkey { get; set; }
        [DataExchangeName("COMPTYPE")]
        public long? Comptype { get; set; }
        [DataExchangeName("CUSTOMER")]
        public string Customer { get; set; }
        [DataExchangeName("GROUPPROJ")]
        public string GroupProj { get; set; }
        [DataExchangeName("GRPKEY")]
        public long? GroupKey { get; set; }

        /// <summary>
        /// This is marked obsolete, so code referencing it gets a warning. It still keeps its
        /// exchange name and stays readable and writable. WoComments and WoNo below are handled the
        /// same way.
        /// </summary>
        [DataExchangeName("HistKey")]
        [System.Obsolete("No longer used in Hansen 8")]
        public long? WorkOrderKey { get; set; }
        [DataExchangeName("INSPKEY")]
        public long? Inspkey { get; set; }
        [DataExchangeName("INSPNO")]
        public string Inspno { get; set; }

        [DataExchangeName("ADDLOC")]
        public string Addloc { get; set; }
        [DataExchangeName("AREA")]
        public string Area { get; set; }
        [DataExchangeName("COMPANY")]
        public string Company { get; set; }
        [DataExchangeName("CONTRACTOR")]
        public string Contractor { get; set; }
        [DataExchangeName("CREW")]
        public string Crew { get; set; }
        [DataExchangeName("DRAWINGNO")]
        public string Drawingno { get; set; }
        [DataExchangeName("FLOWCONTROL")]
        public string Flowcontrol { get; set; }
        [DataExchangeName("INSTDATE")]
        public System.DateTime? Instdate { get; set; } // 可选
        [DataExchangeName("JOINTTYPE")]
        public string Jointtype { get; set; }
        [DataExchangeName("LININGMETHOD")]
        public string Liningmethod { get; set; }
        [DataExchangeName("LOCATION")]
        public string Location { get; set; }
        [DataExchangeName("MATERIAL")]
        public string Material { get; set; }
        [DataExchangeName("NOTAPS")]
        public decimal? NoTaps { get; set; } // 可选
        [DataExchangeName("OWNER")]
        public string Owner { get; set; }
        [DataExchangeName("PLLNO")]
        public string Pllno { get; set; }
        [DataExchangeName("POSTDIR")]
        public string Postdir { get; set; }
        [DataExchangeName("PREDIR")]
        public string Predir { get; set; }
        [DataExchangeName("PURPOSE")]
        public string Purpose { get; set; }
        [DataExchangeName("REHABYEAR")]
        public int? RehabYear { get; set; }
        [DataExchangeName("SCHEDDATE")]
        public System.DateTime? ScheduledDate { get; set; } // 可选
        [DataExchangeName("SERVTYPE")]
        public string ServiceLineType { get; set; }
        [DataExchangeName("SHAPE")]
        public string Shape { get; set; }
        [DataExchangeName("SUBAREA")]
        public string Subarea { get; set; }
        [DataExchangeName("SURFACE")]
        public string Surface { get; set; }
        /// <summary>
        /// This holds the reference point for TapDistance as text. The two are not linked in code.
        /// </summary>
        [DataExchangeName("TAPFROM")]
        public string TapDistanceMeasuredFrom { get; set; }
        [DataExchangeName("UNITID")]
        public string UnitId { get; set; }
        [DataExchangeName("USE")]
        public string Use { get; set; }
        [DataExchangeName("USECOMPONENTS")]
        public string UseComponents { get; set; }
        [DataExchangeName("WoComments")]
        [System.Obsolete("No longer used in Hansen 8")]
        public string WorkOrderComments { get; set; }
        [DataExchangeName("WoNo")]
        [System.Obsolete("No longer used in Hansen 8")]
        public string WorkOrderNumber { get; set; }
        /// <summary>
        /// Coordinates are kept as strings, so no numeric parsing or range check happens here.
        /// </summary>
        [DataExchangeName("XCOORD")]
        public string Xcoord { get; set; }
        [DataExchangeName("YCOORD")]
        public string Ycoord { get; set; }
        [DataExchangeName("ZCOORD")]
        public string Zcoord { get; set; }
    }
    /// <summary>
    /// Holds one end of a section: identifier, type, depth with unit, grade and rim measurements,
    /// and an address.
    /// </summary>
    internal class SectionNodeInfo
    {
        /// <summary>
        /// Both are created up front because SectionHansen's node accessors and the forwarding
        /// members here dereference them directly.
        /// </summary>
        public SectionNodeInfo()
        {
            Depth = new UOMValue();
            Address = new HansenAddressInfo();
        }

        public HansenAddressInfo Address { get; set; }

        /// <summary>
        /// These forward into Address so the flat members can reach the node's house number, street
        /// and suffix. The address's other members get no such shortcut.
        /// </summary>
        public string __HouseNo { get => Address.HouseNumber; set => Address.HouseNumber = value; }
        public string __Street { get => Address.Street; set => Address.Street = value; }
        public string __Suffix { get => Address.SuffixOrStreetType; set => Address.SuffixOrStreetType = value; }
       /// <summary>
       /// 物体类型，如：端口，通风口
       /// </summary>
       public string AssetType { get; set; }

        /// <summary>
        /// 物体ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 深度
        /// </summary>
        public UOMValue Depth { get; set; }

        /// <summary>
        /// 地表到管底
        /// </summary>
        public decimal? GradeToInvert { get; set; }

        /// <summary>
        /// These are stored on the node itself, not inside its Address.
        /// </summary>
        public string PostDir { get; set; }
        public string PreDir { get; set; }

        /// <summary>
        /// 井盖到地表
        /// </summary>
        public decimal? RimToGrade { get; set; }

        /// <summary>
        /// 井盖到管底
        /// </summary>
        public decimal? RimToInvert { get; set; }

        /// <summary>
        /// DNTYPE and UPTYPE fill Type. Nothing in SectionHansen sets AssetType.
        /// </summary>
        public string Type { get; set; }
    }
}
