/*
 * Gathers the shared string constants for field names, shape kinds and the file extension checked
 * during validation.
 */
namespace TORLATIX.GISValidator
{
    public static class ValidationConst
    {
        /// <summary>
        /// Because nameof yields the identifier itself, DDMS holds the string "DDMS", and GDMS
        /// below holds "GDMS".
        /// </summary>
        public const string DDMS = nameof(DDMS);

        //GDMS fields
        public const string GDMS = nameof(GDMS);
        public const string ASSET_REF = nameof(ASSET_REF);
        public const string SUPP_REF = nameof(SUPP_REF);
        public const string SUPP_SCH = nameof(SUPP_SCH);
        public const string INSTRUMENT = nameof(INSTRUMENT);

        /// <summary>
        /// The SHAPE_ constants also hold their own names, so SHAPE_WKT is the string "SHAPE_WKT".
        /// </summary>
        public const string SHAPE_UID = nameof(SHAPE_UID);
        public const string SHAPE_WKT = nameof(SHAPE_WKT);
        public const string SHAPE_XMIN = nameof(SHAPE_XMIN);
        public const string SHAPE_XMAX = nameof(SHAPE_XMAX);
        public const string SHAPE_YMIN = nameof(SHAPE_YMIN);
        public const string SHAPE_YMAX = nameof(SHAPE_YMAX);
        public const string SHAPE_FirstPoint_X = nameof(SHAPE_FirstPoint_X);
        public const string SHAPE_FirstPoint_Y = nameof(SHAPE_FirstPoint_Y);
        public const string SHAPE_LastPoint_X = nameof(SHAPE_LastPoint_X);
        public const string SHAPE_LastPoint_Y = nameof(SHAPE_LastPoint_Y);
        public const string SHAPE_TATUK = nameof(SHAPE_TATUK);

        /// <summary>
        /// Unlike the nameof constants above, these values are written out in mixed case, so a
        /// case-sensitive comparison must use exactly this casing.
        /// </summary>
        public const string CONTINUOUS = "Continuous";
        public const string COMPONENT = "Component";
        public const string POINT = "Point";
        public const string REGION = "Region";
        public const string OBSERVATION = "Observation";

        /// <summary>
        /// The value keeps its leading dot, so it matches extension strings that include the dot.
        /// </summary>
        public const string SHP_EXTENSION = ".shp";
    }
}
