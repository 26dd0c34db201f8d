/*
 * Handles Hansen standard models whose Country is exactly "NZ", a case-sensitive match. For every
 * section it maps, it sets OBJ_Unit to "mm" and leaves the Hansen section and inspection arguments
 * unread.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

using TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.ImportHandlers
{
    public class HansenVxModelMappingNewZelandHandler : HansenVxModelMappingHandler
    {
        public HansenVxModelMappingNewZelandHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        internal override bool CanBeHandled(HansenStandardModel standardModel)
        {
            return standardModel.Country == "NZ";
        }

        internal override void SetSpecificSectionData(SectionHansen sectionHansen, SECINSP inspection, SECTION section)
        {
            section.OBJ_Unit = "mm";
        }
    }
}
