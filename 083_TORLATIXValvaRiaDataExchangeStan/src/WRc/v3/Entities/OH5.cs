using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    #region Entity
    /// <summary>
    /// This class repesents the content inside OH5 in WRc format V3.
    /// </summary>
    public class OH5
    {
        #region Public Methods
        /// <summary>
        /// Build string content for OH5
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The video reference takes five characters, the camera model ten and the memo forty
            // after the record tag, so longer texts depend on how the fill helper handles
            // overflow.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"0H5");
            sb.Append(WRc3ValueHelper.FillSpaces(VideoRef ?? "", 5));
            sb.Append(WRc3ValueHelper.FillSpaces(CameraModel ?? "", 10));
            sb.Append(WRc3ValueHelper.FillSpaces(Memo ?? "", 40));
            

            return sb.ToString();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Video number or image number
        /// </summary>
        public string VideoRef { get; set; }

        /// <summary>
        /// Camera model
        /// </summary>
        public string CameraModel { get; set; }

        /// <summary>
        /// Memo
        /// </summary>
        public string Memo { get; set; }
        #endregion
    }
    #endregion

    #region Builder
    /// <summary>
    /// This class provides OH5 mapping between ValvaRia model to WRc format V3 entity.
    /// </summary>
    public class OH5Builder : BaseBuilder<OH5>
    {
        #region Constructor
        /// <summary>
        /// Create OH5Builder by ValvariaModelExport
        /// </summary>
        /// <param name="valvaRiaModel"></param>
        public OH5Builder(ValvariaModelExport valvaRiaModel) : base(valvaRiaModel)
        {
        }
        #endregion

        /// <summary>
        /// Build OH5 according to SECINSP.
        /// </summary>
        /// <param name="inspection"></param>
        /// <returns></returns>
        public override OH5 Build(TORLATIX.ValvaRia.Data.EF.SECINSP inspection)
        {
            // The camera is optional; when no equipment matches the reference, the camera model
            // stays null and is written as blanks.
            TORLATIX.ValvaRia.Data.EF.EQUIPMENT camera = ValvaRiaModel.Equipments.FirstOrDefault(i => i.EQ_PK == inspection.INS_Camera_REF);

            // Video reference and memo are copied from the inspection unchanged, without trimming
            // or length checks here.
            OH5 oh5 = new OH5
            {
                VideoRef    = inspection.INS_VideoRef,
                CameraModel = camera?.EQ_Model,
                Memo        = inspection.INS_Memo,
            };

            return oh5;
        }
    }
    #endregion
}
