using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    #region Entity
    /// <summary>
    /// This class repesents the content inside OH6 in WRc format V3.
    /// </summary>
    public class OH6
    {
        #region Public Methods
        /// <summary>
        /// Build string content for OH6
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Purpose, weather, usage and importance are single-character codes, and the locality
            // is fifty characters; each is blank-filled when null, and their order fixes the
            // column positions.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"0H6");
            sb.Append(WRc3ValueHelper.FillSpaces(Purpose ?? "", 1));
            sb.Append(WRc3ValueHelper.FillSpaces(Weather ?? "", 1));
            sb.Append(WRc3ValueHelper.FillSpaces(Usage ?? "", 1));
            sb.Append(WRc3ValueHelper.FillSpaces(Locality ?? "", 50));
            sb.Append(WRc3ValueHelper.FillSpaces(Importance ?? "", 1));

            return sb.ToString();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Purpose of the survey
        /// </summary>
        public string Purpose { get; set; }

        /// <summary>
        /// Weather
        /// </summary>
        public string Weather { get; set; }


        /// <summary>
        /// type of sewage system
        /// </summary>
        public string Usage { get; set; }

        /// <summary>
        /// Town/Village
        /// </summary>
        public string Locality { get; set; }

        /// <summary>
        /// Degree of importance
        /// </summary>
        public string Importance { get; set; }
        #endregion
    }
    #endregion
    #region Builder
    /// <summary>
    /// This class provides OH6 mapping between ValvaRia model to WRc format V3 entity.
    /// </summary>
    public class OH6Builder : BaseBuilder<OH6>
    {
        #region Constructor
        /// <summary>
        /// Create OH6Builder by ValvariaModelExport
        /// </summary>
        /// <param name="valvaRiaModel"></param>
        public OH6Builder(ValvariaModelExport valvaRiaModel) : base(valvaRiaModel)
        {
        }
        #endregion

        /// <summary>
        /// Build OH6 according to SECTION of inspection.
        /// </summary>
        /// <param name="inspection"></param>
        /// <returns></returns>
        public override OH6 Build(TORLATIX.ValvaRia.Data.EF.SECINSP inspection)
        {
            // A section missing from the model leaves usage, locality and importance null.
            TORLATIX.ValvaRia.Data.EF.SECTION section = ValvaRiaModel.Sections.FirstOrDefault(i => i.OBJ_PK == inspection.INS_Section_FK);

            // Purpose and weather come from the inspection while usage, locality and importance
            // come from its section, so the same usage code also appears in the record built by
            // OH4Builder.
            OH6 oh6 = new OH6
            {
                Purpose     = inspection.INS_Purpose,
                Weather     = inspection.INS_Weather,
                Usage       = section?.OBJ_Usage,
                Locality    = section?.OBJ_Locality,
                Importance  = section?.OBJ_Importance
            };

            return oh6;
        }
    }
    #endregion
}
