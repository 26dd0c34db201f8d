/*
 * String constants for the V8 converter: table names in Tables, column names in Columns, and the
 * insert mode in WriteMode. Each value is spelled exactly like its identifier and has to match the
 * name in both the V8 and the VX project database. A wrong value would therefore point a query or
 * insert at a table or column that does not exist, not fail to compile. Being const, the values
 * are built into every place that names them.
 */
namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// The table and column names and the write mode the V8 converter's parts name
    /// (Converter.SettingsAndObservations, Converter_Project_Templates): each name is the table's or column's own, as in the V8 project
    /// database and the VX project database.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Only the value has to match the database's table name; the identifier is kept equal to
        /// it so the two read the same.
        /// </summary>
        internal static class Tables
        {
            public const string BASECODE = "BASECODE";
            public const string CHAREXT = "CHAREXT";
            public const string LSOBS = "LSOBS";
            public const string NODREP = "NODREP";
            public const string SECOBS = "SECOBS";
            public const string SECREP = "SECREP";
            public const string SO_T = "SO_T";
        }

        /// <summary>
        /// Kept in ordinal order, where REP_ sorts before R_ because 'E' comes before '_'. A new
        /// name goes where it sorts.
        /// </summary>
        internal static class Columns
        {
            /// <summary>
            /// The numbered pairs, such as Q1 and Q2, U1 and U2, or PhotoFilename1 and
            /// PhotoFilename2, are separate columns, each with its own constant.
            /// </summary>
            public const string OBS_Q1_Value = "OBS_Q1_Value";
            public const string OBS_Q2_Value = "OBS_Q2_Value";
            public const string OBS_Shape_WKT = "OBS_Shape_WKT";
            public const string OBS_SortOrder = "OBS_SortOrder";
            public const string OBS_U1_Value = "OBS_U1_Value";
            public const string OBS_U2_Value = "OBS_U2_Value";
            public const string REP_Job_REF = "REP_Job_REF";
            public const string REP_Key = "REP_Key";
            public const string REP_Node_REF = "REP_Node_REF";
            public const string REP_Section_REF = "REP_Section_REF";
            public const string REP_TechAsst_REF = "REP_TechAsst_REF";
            public const string R_AutoNumber = "R_AutoNumber";
            public const string R_Contractor_ID = "R_Contractor_ID";
            public const string R_Counter = "R_Counter";
            public const string R_ID = "R_ID";
            public const string R_Node_ID = "R_Node_ID";
            public const string R_RehaMethod = "R_RehaMethod";
            public const string R_Section_ID = "R_Section_ID";
            public const string SF_AutoNumber = "SF_AutoNumber";
            public const string SF_Contractor_ID = "SF_Contractor_ID";
            public const string SF_Counter = "SF_Counter";
            public const string SF_ID = "SF_ID";
            public const string SF_Section_ID = "SF_Section_ID";
            public const string SO_AutoNumber = "SO_AutoNumber";
            public const string SO_ClipFileName1 = "SO_ClipFileName1";
            public const string SO_Counter = "SO_Counter";
            public const string SO_ID = "SO_ID";
            public const string SO_Inspecs_ID = "SO_Inspecs_ID";
            public const string SO_LaserScanFilename1 = "SO_LaserScanFilename1";
            public const string SO_MaintGrade = "SO_MaintGrade";
            public const string SO_OpCode = "SO_OpCode";
            public const string SO_PhotoFilename1 = "SO_PhotoFilename1";
            public const string SO_PhotoFilename2 = "SO_PhotoFilename2";
            public const string SO_Position = "SO_Position";
            public const string SO_ScanExFilename1 = "SO_ScanExFilename1";
            public const string SO_StructGrade = "SO_StructGrade";
        }

        /// <summary>
        /// Holds the int passed to UserDatabase.Insert as its mode; only the raw mode is named
        /// here.
        /// </summary>
        internal static class WriteMode
        {
            /// <summary>UserDatabase.Insert's options: 0 inserts without the commit steps of a node or section (1).</summary>
            public const int Raw = 0;
        }
    }
}
