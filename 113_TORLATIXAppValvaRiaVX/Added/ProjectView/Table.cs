namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    /// <summary>Field names of the project tables, as the project view's models and editors key their columns.</summary>
    internal static class Table
    {
        internal static class MetaData_
        {
            public const string INS_InspectionDir = "INS_InspectionDir";
            public const string NOE_Section_REF = "NOE_Section_REF";
            public const string NOE_Type = "NOE_Type";
            public const string OBJ_Key = "OBJ_Key";
            public const string OBJ_Type = "OBJ_Type";
        }
    }
}
