/*
 * Names the columns of the observation grid as string constants, each equal to the name it stands
 * for, so code can refer to a column without typing its name as a literal.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations
{
    /// <summary>Column names of the observation grid (observation fields and their computed media columns).</summary>
    internal static class DCObservation
    {
        /// <summary>
        /// The OBS_ constants name fields of the observation record itself and sort alphabetically.
        /// </summary>
        public const string OBS_Depth = "OBS_Depth";
        public const string OBS_Distance = "OBS_Distance";
        public const string OBS_Entry_REF = "OBS_Entry_REF";
        public const string OBS_LateralSection_REF = "OBS_LateralSection_REF";
        public const string OBS_PK = "OBS_PK";
        public const string OBS_RateValue = "OBS_RateValue";
        public const string OBS_SortOrder = "OBS_SortOrder";
        public const string OBS_TimeCtr = "OBS_TimeCtr";
        /// <summary>
        /// The V_OBS_ constants name the computed media columns, one per media kind.
        /// </summary>
        public const string V_OBS_CleverScan = "V_OBS_CleverScan";
        public const string V_OBS_Clip = "V_OBS_Clip";
        public const string V_OBS_LaserScan = "V_OBS_LaserScan";
        /// <summary>
        /// Picture columns are numbered from 1 to 6.
        /// </summary>
        public const string V_OBS_Picture1 = "V_OBS_Picture1";
        public const string V_OBS_Picture2 = "V_OBS_Picture2";
        public const string V_OBS_Picture3 = "V_OBS_Picture3";
        public const string V_OBS_Picture4 = "V_OBS_Picture4";
        public const string V_OBS_Picture5 = "V_OBS_Picture5";
        public const string V_OBS_Picture6 = "V_OBS_Picture6";
        public const string V_OBS_Scan = "V_OBS_Scan";
        public const string V_OBS_SonarScan = "V_OBS_SonarScan";
        public const string V_OBS_TallaDor = "V_OBS_TallaDor";
    }
}
