using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    #region Entity
    /// <summary>
    /// This class repesents the content inside OH4 in WRc format V3.
    /// </summary>
    public class OH4
    {
        #region Public Methods
        /// <summary>
        /// Build string content for OH4
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The record tag is followed by fixed-width fields whose order and widths define the
            // columns, so changing one moves all that follow.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"0H4");
            sb.Append(WRc3ValueHelper.FillSpaces(Usage ?? "", 1));
            sb.Append(WRc3ValueHelper.FillSpaces(Direction ?? "", 1));
            sb.Append(WRc3ValueHelper.FillSpaces(ObjSize1 ?? "", 4));
            sb.Append(WRc3ValueHelper.FillSpaces(ObjSize2 ?? "", 4));
            sb.Append(WRc3ValueHelper.FillSpaces(Shape ?? "", 1));
            sb.Append(WRc3ValueHelper.FillSpaces(Material ?? "", 3));
            sb.Append(WRc3ValueHelper.FillSpaces(LiningMaterial ?? "", 3));
            sb.Append(WRc3ValueHelper.FillSpaces(PipeLength ?? "", 3));
            sb.Append(WRc3ValueHelper.FillSpaces(TotalLength ?? "", 4));
            sb.Append(WRc3ValueHelper.FillSpaces(ConstructionYear ?? "", 4));

            return sb.ToString();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Sewage system, Rainwater or Combined
        /// </summary>
        public string Usage { get; set; }
        /// <summary>
        /// Upstream inspection or Downstream inspection
        /// </summary>
        public string Direction { get; set; }

        /// <summary>
        /// Minimum internal horizontal dimensions of the pipe
        /// </summary>
        public string ObjSize1 { get; set; }

        /// <summary>
        /// Minimum internal vertical dimensions of the pipe
        /// </summary>
        public string ObjSize2 { get; set; }

        /// <summary>
        /// Shape of the pipe cross-section:
        ///C (circular), S(Arch), O (egg - shaped) or R(rectangular)
        /// </summary>
        public string Shape { get; set; }

        /// <summary>
        /// Pipe material.
        /// </summary>
        public string Material { get; set; }

        /// <summary>
        /// Pipe lining material
        /// </summary>
        public string LiningMaterial { get; set; }

        /// <summary>
        /// Length of the section inspected in metres to two decimal 
        ///places - blank-filled if not available.
        /// </summary>
        public string PipeLength { get; set; }

        /// <summary>
        /// Distance between nodes in metres - blank-filled if not 
        ///available.
        /// </summary>
        public string TotalLength { get; set; }


        /// <summary>
        /// Year of construction - blank-filled if not available.
        /// </summary>
        public string ConstructionYear { get; set; }


        #endregion
    }
    #endregion

    #region Builder
    /// <summary>
    /// This class provides OH4 mapping between ValvaRia model to WRc format V3 entity.
    /// </summary>
    public class OH4Builder : BaseBuilder<OH4>
    {
        #region Constructor
        /// <summary>
        /// Create OH4Builder by ValvariaModelExport
        /// </summary>
        /// <param name="valvaRiaModel"></param>
        public OH4Builder(ValvariaModelExport valvaRiaModel) : base(valvaRiaModel)
        {
        }
        #endregion

        /// <summary>
        /// Build OH4 according to SECTION of inspection.
        /// </summary>
        /// <param name="inspection"></param>
        /// <returns></returns>
        public override OH4 Build(TORLATIX.ValvaRia.Data.EF.SECINSP inspection)
        {
            int multiple = 10;

            // An inspection whose section is absent from the model leaves the section fields null.
            TORLATIX.ValvaRia.Data.EF.SECTION section = ValvaRiaModel.Sections.FirstOrDefault(i => i.OBJ_PK == inspection.INS_Section_FK);

            // Inspection direction 1 maps to "D" and 2 to "U"; any other value, including null,
            // leaves the direction blank.
            OH4 oh4 = new OH4 { Usage = section?.OBJ_Usage, Direction = inspection.INS_InspectionDir == 1 ? "D" : inspection.INS_InspectionDir == 2 ? "U" : string.Empty, ObjSize1 = (section?.OBJ_Size1)?.ToString(@"0000"), ObjSize2 = (section?.OBJ_Size2)?.ToString(@"0000"), Shape = section?.OBJ_Shape, Material = section?.OBJ_Material, LiningMaterial = section?.OBJ_LiningMaterial, PipeLength = (section?.OBJ_PipeLength * multiple)?.ToString(@"###"), TotalLength = (section?.OBJ_Length * multiple)?.ToString(@"####"), ConstructionYear = section?.OBJ_ConstructionDate?.ToString(@"yyyy") };

            return oh4;
        }
    }
    #endregion
}
