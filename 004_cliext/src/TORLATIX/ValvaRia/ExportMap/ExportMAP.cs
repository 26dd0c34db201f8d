namespace TORLATIX.ValvaRia.ExportMap
{
    /// <summary>
    /// Describes Layers of ValvaRia
    /// </summary>
    public class ValvaRiaLayer
    {
        /// <summary>
        /// These names are the layer names written into the drawing, so renaming one changes the
        /// layers a CAD user sees.
        /// </summary>
        public const string Manholes = "ValvaRia_Manholes";
        public const string ManholeParts = "ValvaRia_Manhole_Parts";
        public const string ManholeObservations = "ValvaRia_Manhole_Observations";
        public const string ManholeInspections = "ValvaRia_Manhole_Inspections";
        public const string Observations = "ValvaRia_Observations";
        public const string Inspections = "ValvaRia_Inspections";
        public const string Sections = "ValvaRia_Sections";
    }

    /// <summary>
    /// Describes possible marker style of ValvaRia
    /// </summary>
    public class ValvaRiaMarkerStyle
    {
        /// <summary>
        /// Marker styles are byte flags with distinct bits, so a new style needs a new bit to stay
        /// apart from these.
        /// </summary>
        public const byte Circle = 0x01; //Circle
        public const byte Cross = 0x02; //Cross
    }

    /// <summary>
    /// Describes possible type of Labels for a layer
    /// </summary>
    public class ValvaRiaLabelType
    {
        /// <summary>
        /// Label types are plain byte codes, Point is 1 and Line is 2, and nothing here checks a
        /// value against them.
        /// </summary>
        public const byte Point = 0x01;
        public const byte Line = 0x02;
    }
}
