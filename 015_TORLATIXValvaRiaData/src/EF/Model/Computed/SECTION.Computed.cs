namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SECTION
    {
        /// <summary>The entity's name, as template columns name the entity they refer to.</summary>
        public const string ENT_NAME = "SECTION";

        /// <summary>The names of the reference and shape columns, for the modified-field lookups of the edits.</summary>
        public const string OBJ_FromNode_REF_FIELD_NAME = "OBJ_FromNode_REF";
        public const string OBJ_ToNode_REF_FIELD_NAME = "OBJ_ToNode_REF";
        public const string OBJ_Section_REF_FIELD_NAME = "OBJ_Section_REF";
        public const string OBJ_Shape_WKT_FIELD_NAME = "OBJ_Shape_WKT";

        /// <summary>Virtual column (V_, not stored): the section is a lateral (OBJ_Type "LAT").</summary>
        public bool V_OBJ_IsLateral
        {
            get { return OBJ_Type == "LAT"; }
        }
    }

    public partial class NODE
    {
        /// <summary>The entity's name, as template columns name the entity they refer to.</summary>
        public const string ENT_NAME = "NODE";
    }
}
