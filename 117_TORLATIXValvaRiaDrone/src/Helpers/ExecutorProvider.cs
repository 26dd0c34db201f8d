/*
 * Bundles the file, video-combine and Flyability metadata services that the import code uses. The
 * parameterless constructor wires the concrete implementations; the other accepts any
 * implementations, such as substitutes in tests.
 */
using TORLATIX.ValvaRia.Drone.Import.Common.Executors;
using TORLATIX.ValvaRia.Drone.Import.Flyability.Providers;

namespace TORLATIX.ValvaRia.Drone.Helpers
{
    public class ExecutorProvider
    {
        public IFileExecutor FileExecutor { get; private set; }
        public IVideoFileCombineExecutor VideoFileCombineExecutor { get; private set; }

        public IFlyabilityImportContextProvider FlyabilityImportContextProvider { get; private set; }

        public ExecutorProvider() : this(new FileExecutor(), new VideoFileCombineExecutor(), new ImportContextProvider()) { }

        /// <summary>
        /// The given instances are stored as passed, without null checks.
        /// </summary>
        public ExecutorProvider(IFileExecutor fileExecutor, IVideoFileCombineExecutor videoFileCombineExecutor, IFlyabilityImportContextProvider flyabilityImportContextProvider)
        {
            FileExecutor = fileExecutor;
            VideoFileCombineExecutor = videoFileCombineExecutor;
            FlyabilityImportContextProvider = flyabilityImportContextProvider;
        }
    }
}
