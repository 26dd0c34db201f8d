/*
 * Overrides the model check of the shapefile continuous-defect-code handler for GDMS. A null model
 * throws ArgumentNullException, and a model with no mapping relations throws
 * InvalidOperationException saying there is no data to import; any other model passes.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers
{
    public class GdmsUpdateContinuousDefectCodes : FromShapeFilesUpdateContinuousDefectCodes
    {
        public GdmsUpdateContinuousDefectCodes(DataExchangeHandler successor) : base(successor)
        {

        }
        protected override void EnsureModelHasData(FromShapeFilesStandardModel standardModel)
        {
            if (standardModel == null)
            {
                throw new ArgumentNullException(nameof(standardModel));
            }

            // Only the number of mapping relations is checked, not what they contain.
            if (standardModel.MappingRelationsModels.Count == 0)
            {
                throw new InvalidOperationException("No data to process. There is no data to import.");
            }
        }
    }
}
