/*
 * Groups the fixed three-letter codes that scoring compares against asset, part, entry and
 * rating-component type strings. Each nested static class holds one code family plus an
 * OBJECT_NAME constant naming that family. ScoringWSA compares OBJType.NodeOrManhole with
 * ObjectRecord.ObjectType and with ScoringAssetData.Type.
 */
namespace TORLATIX.ValvaRia.Scoring.ScoringObjects
{
    internal class ScoringEnumerations
    {
        /// <summary>
        /// OBJType.NodeOrManhole and NPType.Node share the value "NOD", and every family uses "UKN"
        /// for Unknown. A code is therefore unique only within its own family.
        /// </summary>
        public static class OBJType
        {
            /// <summary>
            /// This is the family's own name, not a member code, so it must never be used as a type
            /// value.
            /// </summary>
            public const string OBJECT_NAME = "OBJTYPE";
            public const string SectionOrMainSewer = "SEC";
            public const string NodeOrManhole = "NOD";
            public const string LateralSection = "LAT";
            public const string Socket = "SOC";
            public const string Node_Building = "BLD";
            public const string LateralConnection = "CON";
            public const string LateralConnectionEndpoint = "LSC";
            public const string LateralNode = "LNO";
            public const string LateralChannel = "DEP";
            public const string LateralGulley = "GUL";
            public const string Zone = "ZON";
            public const string Sub_Zone = "SZO";
            public const string Property = "PRO";
            public const string RegionalNode = "REG";
            public const string SurfaceLinearAsset = "SUR";
            public const string Unknown = "UKN";
        }

        public static class NPType
        {
            public const string OBJECT_NAME = "NPTYPE";
            public const string Access = "ACC";
            public const string Benching = "BEN";
            public const string Chamber = "CHA";
            public const string Channel = "CHN";
            public const string Cover = "COV";
            public const string Frame = "FRA";
            public const string Ground = "GRD";
            public const string Invert = "INV";
            public const string Insert = "INS";
            public const string Landing = "LAN";
            public const string Node = "NOD";
            public const string ReducingSlab = "RES";
            public const string Shaft = "SHA";
            public const string TaperAndCone = "TAP";
            public const string TopRings = "TOP";
            public const string Unknown = "UKN";
            public const string LowerZone = "LOZ";
        }

        /// <summary>
        /// Entry direction codes for inlet, outlet or unknown.
        /// </summary>
        public static class ENTRYType
        {
            public const string OBJECT_NAME = "ENTRYTYPE";

            public const string Inlet = "INL";
            public const string Outlet = "OUL";
            public const string Unknown = "UKN";
        }

        /// <summary>
        /// Hydraulic, structural and service components each have a separate code for an old
        /// variant, while the default and maintenance components have one code each.
        /// </summary>
        public static class RATType
        {
            public const string OBJECT_NAME = "RATTYPE";
            public const string DefaultComponent = "DEF";
            public const string HydraulicComponent = "HYD";
            public const string OldHydraulicComponent = "OHY";
            public const string StructuralComponent = "STR";
            public const string OldStructuralComponent = "OST";
            public const string ServiceComponent = "OPE";
            public const string OldServiceComponent = "OOP";
            public const string MaintenanceComponent = "MNT";
            public const string Unknown = "UKN";
        }
    }
}
