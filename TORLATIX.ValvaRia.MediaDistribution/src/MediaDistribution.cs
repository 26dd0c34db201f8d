// Part of the missing TORLATIX.ValvaRia.MediaDistribution assembly, written from its callers (see Entities/ShowInfoFlags.cs).
using System.Drawing;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.MediaDistribution.Entities;

namespace TORLATIX.ValvaRia.MediaDistribution
{
    /// <summary>
    /// A media distribution run on the system database. The light viewer is not built here: the run hands its user
    /// database to whoever registered on OnDispatcher (ValvaRia VX's CallBackDispatcher) as "DISTRIBUTE_LIGHT_VIEWER".
    /// </summary>
    public class MediaDistribution
    {
        public const string DISTRIBUTE_LIGHT_VIEWER = "DISTRIBUTE_LIGHT_VIEWER";

        private readonly Core_ShowProgress m_showProgress;

        public static event Core_OnDispatcher OnDispatcher;

        public MediaDistribution(SystemDatabase systemDatabase, Core_ShowProgress showProgress)
        {
            SystemDatabase = systemDatabase;
            m_showProgress = showProgress;
        }

        public SystemDatabase SystemDatabase { get; private set; }

        /// <summary>
        /// Passes a progress text on to the run's progress callback; does nothing without one.
        /// </summary>
        public void ShowProgress(object sender, string text, Color foreColor)
        {
            if (m_showProgress != null)
                m_showProgress(sender, text, foreColor, FontStyle.Regular, (int)ShowInfoFlags.None);
        }

        /// <summary>
        /// Asks the registered dispatcher to build the light viewer of the distributed user database. False when nobody
        /// is registered or the dispatcher declines.
        /// </summary>
        public bool DistributeLightViewer(UserDatabase userDatabase)
        {
            Core_OnDispatcher dispatcher = OnDispatcher;
            if (dispatcher == null)
                return false;
            return dispatcher(this, DISTRIBUTE_LIGHT_VIEWER, 0, userDatabase) is bool ok && ok;
        }
    }
}
