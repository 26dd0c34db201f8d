using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    #region Builder
    /// <summary>
    /// This class provides OH2 mapping between ValvaRia model to WRc format V3 entity.
    /// </summary>
    public class OH2Builder : BaseBuilder<OH2>
    {
        #region Constructor
        /// <summary>
        /// Create OH2Builder with ValvariaModelExport
        /// </summary>
        /// <param name="valvaRiaModel"></param>
        public OH2Builder(ValvariaModelExport valvaRiaModel) : base(valvaRiaModel)
        {
        }
        #endregion

        /// <summary>
        /// Build OH2 according to SECTION of inspection.
        /// </summary>
        /// <param name="inspection"></param>
        /// <returns></returns>
        public override OH2 Build(TORLATIX.ValvaRia.Data.EF.SECINSP inspection)
        {
            // The section is looked up by the inspection's foreign key; a missing section leaves
            // the street and town null.
            TORLATIX.ValvaRia.Data.EF.SECTION section = ValvaRiaModel.Sections.FirstOrDefault(i => i.OBJ_PK == inspection.INS_Section_FK);

            OH2 oh2 = new OH2();

            // A missing start date or time yields null here, which the record writer is left to
            // blank-fill; a date renders as six digits, day first.
            oh2.InpectionStartDate   = inspection.INS_StartDate?.ToString(@"ddMMyy");
            oh2.InspectionStartTime  = inspection.INS_StartTime?.ToString(@"HHmm");
            oh2.Street               = section?.OBJ_Street;
            oh2.City                 = section?.OBJ_City;
            

            return oh2;
        }
    }
    #endregion
}
