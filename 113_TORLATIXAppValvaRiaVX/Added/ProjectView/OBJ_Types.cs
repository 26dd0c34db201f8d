namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    /// <summary>The object types (OBJ_Type) the project view tells apart: a lateral section and a connection node.</summary>
    internal static class OBJ_Types
    {
        public const string LAT = "LAT";
        public const string CON = "CON";
    }
}
