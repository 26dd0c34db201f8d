/*
 * Contract for building a list of inclination observations from one section inspection and
 * observation, using the handler's model and the template's length unit.
 */
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia.Data.EF;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    public interface IHaddmsInclinationDataHelper
    {
        List<SECOBS> PrepareInclinationObservations(SECINSP inspection,
                                                    SECOBS secobs,
                           Entities.HandleSectionInspectionObservationModel model,
                                                    LengthUnit templateUnit);
    }
}
