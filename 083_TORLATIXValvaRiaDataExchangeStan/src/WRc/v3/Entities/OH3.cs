using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    #region Entity

    /// <summary>
    /// This class repesents the content inside OH3 in WRc format V3.
    /// </summary>
    public class OH3
    {
        #region Public Methods
        /// <summary>
        /// This method build the string for OH3.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Fields are written in a fixed order and width after the record tag, so reordering or
            // resizing any append shifts every later column; a null value becomes an all-blank
            // field.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"0H3");
            // Each key occupies ten characters and each depth or level four or five, matching the
            // layout the reader expects.
            sb.Append(WRc3ValueHelper.FillSpaces(NodeFromKey ?? "", 10));
            sb.Append(WRc3ValueHelper.FillSpaces(FromNodeDepth ?? "", 4));
            sb.Append(WRc3ValueHelper.FillSpaces(NodeFromCoverLevel ?? "", 5));
            sb.Append(WRc3ValueHelper.FillSpaces(NodeFromDepthToInvert ?? "", 5));
            sb.Append(WRc3ValueHelper.FillSpaces(NodeToKey ?? "", 10));
            sb.Append(WRc3ValueHelper.FillSpaces(NodeToDepth ?? "", 4));
            sb.Append(WRc3ValueHelper.FillSpaces(NodeToCoverLevel ?? "", 5));
            sb.Append(WRc3ValueHelper.FillSpaces(NodeToDepthToInvert ?? "", 5));
            

            return sb.ToString();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Node Key
        /// </summary>
        public string NodeFromKey { get; set; }

        /// <summary>
        /// Invert level (depth)  in metres from the cover of the node.
        /// </summary>
        public string FromNodeDepth { get; set; }

        /// <summary>
        /// Cover level  in metres above arbitrary datum (+ve or 
        ///- ve)
        /// </summary>
        public string NodeFromCoverLevel { get; set; }

        /// <summary>
        /// Depth from cover to invert in metres
        /// </summary>
        public string NodeFromDepthToInvert { get; set; }

        /// <summary>
        /// Node Key
        /// </summary>
        public string NodeToKey { get; set; }

        /// <summary>
        /// Invert level (depth)  in metres from the cover of the node.
        /// </summary>
        public string NodeToDepth { get; set; }

        /// <summary>
        /// Cover level  in metres above arbitrary datum (+ve or 
        ///- ve)
        /// </summary>
        public string NodeToCoverLevel { get; set; }

        /// <summary>
        /// Depth from cover to invert in metres
        /// </summary>
        public string NodeToDepthToInvert { get; set; }

        #endregion
    }
    #endregion

    #region Builder

    /// <summary>
    /// This class provides OH3 mapping between ValvaRia model to WRc format V3 entity.
    /// </summary>
    public class OH3Builder : BaseBuilder<OH3>
    {
        #region Constructors

        /// <summary>
        /// Create OH3Builder by ValvariaModelExport object.
        /// </summary>
        /// <param name="valvaRiaModel"></param>
        public OH3Builder(ValvariaModelExport valvaRiaModel) : base(valvaRiaModel)
        {
        }
        #endregion


        /// <summary>
        /// Build OH3 entity according to SECINSP INS_Section_FK.
        /// </summary>
        /// <param name="inspection"></param>
        /// <returns></returns>
        public override OH3 Build(TORLATIX.ValvaRia.Data.EF.SECINSP inspection)
        {
            // Metre values are scaled to whole hundredths before formatting, so 1.25 m becomes
            // "125".
            int multiple = 100;

            TORLATIX.ValvaRia.Data.EF.SECTION section = ValvaRiaModel.Sections.FirstOrDefault(i => i.OBJ_PK == inspection.INS_Section_FK);
            // These lookups tolerate a missing section and compare against a null reference, so an
            // unknown node leaves its fields null rather than throwing.
            TORLATIX.ValvaRia.Data.EF.NODE NodeFrom   = ValvaRiaModel.Nodes.FirstOrDefault(i => i.OBJ_PK == section?.OBJ_FromNode_REF);
            TORLATIX.ValvaRia.Data.EF.NODE NodeTo     = ValvaRiaModel.Nodes.FirstOrDefault(i => i.OBJ_PK == section?.OBJ_ToNode_REF);

            // Like the node lookups, the from-node depth reads the section and stays null
            // when no section was found.
            OH3 oh3 = new OH3
            {
                NodeFromKey             = NodeFrom?.OBJ_Key,
                FromNodeDepth           = (section?.OBJ_FromNodeDepth * multiple)?.ToString(@"000"),
                NodeFromCoverLevel      = (NodeFrom?.OBJ_GradeToInvert * multiple)?.ToString(@"000"),
                NodeFromDepthToInvert   = (NodeFrom?.OBJ_RimToGrade * multiple)?.ToString(@"000"),
                NodeToKey               = NodeTo?.OBJ_Key,
                NodeToDepth             = (NodeTo?.OBJ_DepthToInvert * multiple)?.ToString(@"000"),
                NodeToCoverLevel        = (NodeTo?.OBJ_GradeToInvert * multiple)?.ToString(@"000"),
                NodeToDepthToInvert     = (NodeTo?.OBJ_RimToGrade * multiple)?.ToString(@"000"),

            };

            return oh3;
        }
    }
    #endregion
}
