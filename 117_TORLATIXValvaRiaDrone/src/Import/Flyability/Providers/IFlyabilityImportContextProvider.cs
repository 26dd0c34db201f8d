/*
 * Reads a package's metadata from config and appends the contexts it finds to contexts, reporting
 * the outcome as an ImportError.
 */
using TORLATIX.ValvaRia.Drone.Import;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Drone.Import.Flyability.Providers
{
    public interface IFlyabilityImportContextProvider
    {
        ImportError ReadMetaData(ImporterConfig config, ref List<ImportContext> contexts);
    }
}
