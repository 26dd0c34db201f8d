using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.MediaDistribution;

namespace TORLATIX.App.ValvaRia.VX
{
    public static class CallBackDispatcher
    {
        public static Core_ShowProgress CallBackDispatcher_ShowProgress;

        public static void Init()
        {
            MediaDistribution.OnDispatcher += OnDistributeLightViewer;
        }

        /// <summary>
        /// Declines with false for any other event type, or when the arguments are not exactly one
        /// item, so other dispatch requests pass through untouched.
        /// </summary>
        private static object OnDistributeLightViewer(object sender, string type, int mode, params object[] paramArray)
        {
            if (!type.StartsWith("DISTRIBUTE_LIGHT_VIEWER") || paramArray.Length != 1)
            {
                return false;
            }

            // The single argument must be a UserDatabase; anything else throws here.
            UserDatabase userDB = (UserDatabase)paramArray[0];
            using (LuceneDataCreator ldc = new LuceneDataCreator(sender as MediaDistribution, userDB)) {

                bool ok = ldc.Run();
                return ok;
            }
        }
    }      
}
