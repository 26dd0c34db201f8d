using System.Linq;

namespace TORLATIX.ValvaRia.Data.EF
{
    // Virtual columns (V_) of the section and node inspections and observations: an inspection's
    // state (abandoned, completed, combined with another inspection of the object) is a bit of its
    // stored control column INS_Control (1, 2 and 4, as the filter and the reports read it); the
    // observations' (the media each has, a continuous defect still open) are not stored.

    public partial class SECINSP
    {
        public bool V_INS_Abandoned { get => (INS_Control & 1) == 1; set { if (V_INS_Abandoned != value) INS_Control = (INS_Control ?? 0) ^ 1; } }
        public bool V_INS_Completed { get => (INS_Control & 2) == 2; set { if (V_INS_Completed != value) INS_Control = (INS_Control ?? 0) ^ 2; } }
        public bool V_INS_Combined { get => (INS_Control & 4) == 4; set { if (V_INS_Combined != value) INS_Control = (INS_Control ?? 0) ^ 4; } }
    }

    // An inspection whose key the auto naming leaves alone (the user gave it its own); not stored, so queries on it run on loaded inspections.
    public partial class SECINSP { public bool V_INS_DontApplyAutonaming { get; set; } }
    public partial class NODINSP { public bool V_INS_DontApplyAutonaming { get; set; } }

    public partial class SECOBS
    {
        public bool V_OBS_Picture1 { get; set; } public bool V_OBS_Picture2 { get; set; } public bool V_OBS_Clip { get; set; }
        public bool V_OBS_Scan { get; set; } public bool V_OBS_LaserScan { get; set; } public bool V_OBS_CleverScan { get; set; }
        public bool V_OBS_SonarScan { get; set; } public bool V_OBS_TallaDor { get; set; } public bool V_OBS_OpenContDefect { get; set; }
    }

    public partial class NODOBS
    {
        public bool V_OBS_Picture1 { get; set; } public bool V_OBS_Picture2 { get; set; } public bool V_OBS_Clip { get; set; }
        public bool V_OBS_Scan { get; set; } public bool V_OBS_LaserScan { get; set; } public bool V_OBS_CleverScan { get; set; }
        public bool V_OBS_SonarScan { get; set; } public bool V_OBS_TallaDor { get; set; } public bool V_OBS_OpenContDefect { get; set; }
    }

    // Virtual columns read from the stored columns: the manhole inspection's state (its control
    // bits, as the section inspection's above), its clock references
    // as numbers (a text that is no number reads 0, no north direction null), the observation
    // point's coordinates from its shape (POINT (x y [z]); none when there is no point).
    public partial class NODINSP
    {
        public bool V_INS_Abandoned { get => (INS_Control & 1) == 1; set { if (V_INS_Abandoned != value) INS_Control = (INS_Control ?? 0) ^ 1; } }
        public bool V_INS_Completed { get => (INS_Control & 2) == 2; set { if (V_INS_Completed != value) INS_Control = (INS_Control ?? 0) ^ 2; } }
        public bool V_INS_Combined { get => (INS_Control & 4) == 4; set { if (V_INS_Combined != value) INS_Control = (INS_Control ?? 0) ^ 4; } }
        public int V_INS_LongSideRef => int.TryParse(INS_LongsideRef, out int value) ? value : 0;
        public int V_INS_RadialRef => int.TryParse(INS_RadialRef, out int value) ? value : 0;
        public int? V_INS_NorthDirection => int.TryParse(INS_NorthRef, out int value) ? value : (int?)null;

        // The media files of the inspection's observations (the DanDas manhole reports' number of documents).
        public int? V_INS_MediaCount => NODOBS.Sum(o => o.NODOBSMM.Count);
    }

    // An inspection coded by the AI; set when the AI's results are loaded, not stored.
    public partial class SECINSP { public bool V_INS_AI { get; set; } }
    /// <summary>A combined inspection whose not inspected length is unknown (descriptor column V_INS_UnknownLength): set when two inspections are combined, drawn by the graph and the report; not stored.</summary>
    public partial class SECINSP { public bool V_INS_UnknownLength { get; set; } }
    /// <summary>The distance of the inspection's first observation (along the pipe) with an abandon code (CodeTypeFlag.AbandonedType, bit 1), deleted ones aside; null without one. Read from the observations (loaded on first use).</summary>
    public partial class SECINSP
    {
        public decimal? V_INS_Distance1stAbandonedCode => SECOBS
            .Where(o => o.OBS_Deleted == null && ((o.OBS_CodeTypeFlags ?? 0) & 1L) == 1L)
            .OrderBy(o => o.OBS_Distance)
            .Select(o => o.OBS_Distance)
            .FirstOrDefault();
    }

    public partial class SECOBS
    {
        public decimal? V_OBS_Shape_WKT_X => ShapePoint.Coordinate(OBS_Shape_WKT, 0);
        public decimal? V_OBS_Shape_WKT_Y => ShapePoint.Coordinate(OBS_Shape_WKT, 1);
        public decimal? V_OBS_Shape_WKT_Z => ShapePoint.Coordinate(OBS_Shape_WKT, 2);
    }

    // A node observation's point is moved with its node, so its coordinates are set too (a null value leaves the shape).
    public partial class NODOBS
    {
        public decimal? V_OBS_Shape_WKT_X { get => ShapePoint.Coordinate(OBS_Shape_WKT, 0); set => OBS_Shape_WKT = ShapePoint.WithCoordinate(OBS_Shape_WKT, 0, value); }
        public decimal? V_OBS_Shape_WKT_Y { get => ShapePoint.Coordinate(OBS_Shape_WKT, 1); set => OBS_Shape_WKT = ShapePoint.WithCoordinate(OBS_Shape_WKT, 1, value); }
        public decimal? V_OBS_Shape_WKT_Z { get => ShapePoint.Coordinate(OBS_Shape_WKT, 2); set => OBS_Shape_WKT = ShapePoint.WithCoordinate(OBS_Shape_WKT, 2, value); }
    }

    // A section measurement's inclination state: reprocessed (no column holds it, so it is kept by the
    // measurement's key while the program runs: the reprocess marks it in one context, the restore reads
    // it in another), and its length left out of the measured length: bit 16 of MES_Control,
    // which the inclination reads back (ValvaRiaMeasurement.GetMeasurementIds).
    public partial class SECMES
    {
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<System.Guid, bool> Reprocessed = new System.Collections.Concurrent.ConcurrentDictionary<System.Guid, bool>();
        public bool? V_MES_Reprocessed
        {
            get { return Reprocessed.TryGetValue(MES_PK, out bool value) ? value : (bool?)null; }
            set { if (value == null) Reprocessed.TryRemove(MES_PK, out _); else Reprocessed[MES_PK] = value.Value; }
        }
        public bool V_MES_LengthIgnored
        {
            get { return (MES_Control & 16) == 16; }
            set { if (value) MES_Control = (MES_Control ?? 0) | 16; else if (MES_Control != null) MES_Control &= ~16L; }
        }
    }

    // The node a section measurement starts at: MES_StartPoint holds its key (none when it holds no key).
    public partial class SECMES { public System.Guid? V_MES_StartNode_REF => System.Guid.TryParse(MES_StartPoint, out System.Guid node) ? node : (System.Guid?)null; }

    // The node's level: the Z of its shape's cover point (the point of a connection's POINT, the first of
    // a manhole's MULTIPOINT (cover, chamber)); the chamber (sump) point is the second (none without it).
    public partial class NODE
    {
        public decimal? V_OBJ_Shape_WKT_X => ShapePoint.NodeVertex(OBJ_Shape_WKT, 0, 0);
        public decimal? V_OBJ_Shape_WKT_Y => ShapePoint.NodeVertex(OBJ_Shape_WKT, 0, 1);
        public decimal? V_OBJ_Shape_WKT_Z => ShapePoint.NodeVertex(OBJ_Shape_WKT, 0, 2);
        public decimal? V_OBJ_Shape_WKT_SMP_X => ShapePoint.NodeVertex(OBJ_Shape_WKT, 1, 0);
        public decimal? V_OBJ_Shape_WKT_SMP_Y => ShapePoint.NodeVertex(OBJ_Shape_WKT, 1, 1);
        public decimal? V_OBJ_Shape_WKT_SMP_Z => ShapePoint.NodeVertex(OBJ_Shape_WKT, 1, 2);

    }

    // A node part's position (a cover's point): the first point of its shape.
    public partial class NODPART
    {
        public decimal? V_NOP_Shape_WKT_X => ShapePoint.NodeVertex(NOP_Shape_WKT, 0, 0);
        public decimal? V_NOP_Shape_WKT_Y => ShapePoint.NodeVertex(NOP_Shape_WKT, 0, 1);
        public decimal? V_NOP_Shape_WKT_Z => ShapePoint.NodeVertex(NOP_Shape_WKT, 0, 2);
    }

    // The pipe's level at its from and to node: the Z of the first and the last point of the section's line.
    public partial class SECTION
    {
        public decimal? V_OBJ_FromNodePipe_Z => ShapePoint.Vertex(OBJ_Shape_WKT, 0, 2);
        public decimal? V_OBJ_ToNodePipe_Z => ShapePoint.Vertex(OBJ_Shape_WKT, -1, 2);

        // The section's position: the first point of its shape (descriptor fields 228-230).
        public decimal? V_OBJ_Shape_WKT_X => ShapePoint.Vertex(OBJ_Shape_WKT, 0, 0);
        public decimal? V_OBJ_Shape_WKT_Y => ShapePoint.Vertex(OBJ_Shape_WKT, 0, 1);
        public decimal? V_OBJ_Shape_WKT_Z => ShapePoint.Vertex(OBJ_Shape_WKT, 0, 2);
    }

    // The lateral type (the code type flags of the lateral a node observation records) chosen in the
    // observation entry; no column holds it, so it is kept while the observation is edited.
    public partial class NODOBS { public int? V_OBS_LateralType { get; set; } }

    // The section (PLR) and node an observation's other values 1 and 2 name by key, resolved by the
    // observation entry; and the node part a node's pipe is depicted with. No column holds them.
    public partial class NODOBS { public System.Guid? V_OBS_PLR_PK { get; set; } public System.Guid? V_OBS_ConnectedNode_PK { get; set; } }
    public partial class NODE { public System.Guid? V_OBJ_NODPART_COV_REF { get; set; } }

    // A node whose shape differs from its imported geometry: bit 0x200 of OBJ_Control (the imported
    // geometry check clears and sets that bit, LegacyEFWCv2DataProvider.UpdateNodeImportedGeometryModifiedFlag).
    public partial class NODE
    {
        public bool V_OBJ_ImportedShapeModified
        {
            get { return (OBJ_Control & 0x200) == 0x200; }
            set { if (value) OBJ_Control = (OBJ_Control ?? 0) | 0x200; else if (OBJ_Control != null) OBJ_Control &= ~0x200L; }
        }
    }

    // The node's surface types (MACP: asphalt, concrete pavement, concrete collar, grass/dirt, gravel, other;
    // several may hold): bits of OBJ_SurfaceType in the descriptor's order of these columns (1, 2, 4, 8, 16, 32).
    public partial class NODE
    {
        public bool V_OBJ_SurfaceTypeAsphalt { get { return SurfaceBit(1); } set { SetSurfaceBit(1, value); } }
        public bool V_OBJ_SurfaceTypeCPavement { get { return SurfaceBit(2); } set { SetSurfaceBit(2, value); } }
        public bool V_OBJ_SurfaceTypeCCollar { get { return SurfaceBit(4); } set { SetSurfaceBit(4, value); } }
        public bool V_OBJ_SurfaceTypeGrassDirt { get { return SurfaceBit(8); } set { SetSurfaceBit(8, value); } }
        public bool V_OBJ_SurfaceTypeGravel { get { return SurfaceBit(16); } set { SetSurfaceBit(16, value); } }
        public bool V_OBJ_SurfaceTypeOther { get { return SurfaceBit(32); } set { SetSurfaceBit(32, value); } }

        private bool SurfaceBit(long bit) { return (OBJ_SurfaceType & bit) == bit; }

        private void SetSurfaceBit(long bit, bool value)
        {
            if (value) OBJ_SurfaceType = (OBJ_SurfaceType ?? 0) | bit;
            else if (OBJ_SurfaceType != null) OBJ_SurfaceType &= ~bit;
        }
    }

    // Whether the inspection direction of the inspection is approved; no column holds it, so it is kept
    // while the inspection is loaded (the MQ messages carry it).
    public partial class SECINSP { public bool V_INS_InspDir_Approved { get; set; } }

    // Whether the project's participants (PROJECTPX) stand for every job's; no column holds it, so it
    // is false (the job participants) unless set while the project is loaded.
    public partial class PROJECT { public bool V_PRJ_UseProjectParticipants { get; set; } }

    // The key of the invoice a work order position is billed on (JOBINVOICE.JI_Key through JOBINVPOS);
    // no column of the position holds it, so it is set when the positions are read with their invoices.
    public partial class JOBPOS { public string V_POS_InvoiceName { get; set; } }

    internal static class ShapePoint
    {
        /// <summary>A node shape's point: only a POINT or MULTIPOINT has its points as vertices (a polygon's cover is its centre).</summary>
        internal static decimal? NodeVertex(string wkt, int point, int index)
        {
            return wkt != null && (wkt.TrimStart().StartsWith("POINT", System.StringComparison.OrdinalIgnoreCase) || wkt.TrimStart().StartsWith("MULTIPOINT", System.StringComparison.OrdinalIgnoreCase))
                ? Vertex(wkt, point, index) : null;
        }

        /// <summary>The WKT point with its index-th coordinate set; without a point, a manual point "POINT ZM (0 0 0 4)" is given the value. A null value leaves the shape.</summary>
        internal static string WithCoordinate(string wkt, int index, decimal? value)
        {
            if (value == null)
                return wkt;
            if (Coordinate(wkt, 0) == null)
                wkt = "POINT ZM (0 0 0 4)";
            int open = wkt.IndexOf('('), close = wkt.IndexOf(')');
            string[] parts = wkt.Substring(open + 1, close - open - 1).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (index >= parts.Length)
                return wkt;
            parts[index] = value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return wkt.Substring(0, open + 1) + string.Join(" ", parts) + wkt.Substring(close);
        }

        /// <summary>The index-th coordinate of the point-th point (counted from the end when negative) of a WKT geometry, or null.</summary>
        internal static decimal? Vertex(string wkt, int point, int index)
        {
            int open = wkt == null ? -1 : wkt.IndexOf('('), close = wkt == null ? -1 : wkt.LastIndexOf(')');
            if (open < 0 || close < open)
                return null;
            string[] points = wkt.Substring(open + 1, close - open - 1).Replace("(", "").Replace(")", "").Split(',');
            if (point < 0)
                point += points.Length;
            if (point < 0 || point >= points.Length)
                return null;
            string[] parts = points[point].Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            return index < parts.Length && decimal.TryParse(parts[index], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out decimal value)
                ? value : (decimal?)null;
        }

        /// <summary>The index-th coordinate of a WKT point ("POINT (x y)", "POINT Z (x y z)"), or null.</summary>
        internal static decimal? Coordinate(string wkt, int index)
        {
            if (string.IsNullOrWhiteSpace(wkt) || !wkt.TrimStart().StartsWith("POINT", System.StringComparison.OrdinalIgnoreCase))
                return null;
            int open = wkt.IndexOf('('), close = wkt.IndexOf(')');
            if (open < 0 || close < open)
                return null;
            string[] parts = wkt.Substring(open + 1, close - open - 1).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            return index < parts.Length && decimal.TryParse(parts[index], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out decimal value)
                ? value : (decimal?)null;
        }
    }
}
