/*
 * Fixed layer names as string constants, for example passed to
 * Layer.SetName(ValvaRiaLayer.Sections).
 */
namespace ExportDwgModels
{
    public class ValvaRiaLayer
    {
        /// <summary>
        /// Being const, these values are compiled into callers, so changing one requires rebuilding
        /// them.
        /// </summary>
        public const string Manholes = "ValvaRia_Manholes";
        public const string ManholeParts = "ValvaRia_Manhole_Parts";
        public const string ManholeObservations = "ValvaRia_Manhole_Observations";
        public const string ManholeInspections = "ValvaRia_Manhole_Inspections";
        public const string Observations = "ValvaRia_Observations";
        public const string Inspections = "ValvaRia_Inspections";
        public const string Sections = "ValvaRia_Sections";
    }
}
