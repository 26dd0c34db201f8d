namespace TORLATIX.ValvaRia.Data.EF
{
    // Virtual columns (V_, not stored) of the section and node inspections and observations: the
    // user database sets them when it loads the inspections (completed, abandoned, combined with
    // another inspection of the object) and the observations (the media each has, a continuous
    // defect still open).

    public partial class SECINSP { public bool V_INS_Completed { get; set; } public bool V_INS_Abandoned { get; set; } public bool V_INS_Combined { get; set; } }

    // An inspection whose key the auto naming leaves alone (the user gave it its own); not stored, so queries on it run on loaded inspections.
    public partial class SECINSP { public bool V_INS_DontApplyAutonaming { get; set; } }
    public partial class NODINSP { public bool V_INS_DontApplyAutonaming { get; set; } }

    public partial class NODINSP { public bool V_INS_Completed { get; set; } public bool V_INS_Abandoned { get; set; } public bool V_INS_Combined { get; set; } }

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
}
