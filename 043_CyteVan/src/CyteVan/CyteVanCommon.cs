/*
 * Reports the identity of the assembly that holds this code, and creates a native gstreamerCommon
 * object on construction. LogInfo writes the assembly's file location and then its version as two
 * forced info messages, and then sets a shared static flag. LogInfoOnce checks that flag, so only
 * its first call logs. Calling LogInfo directly logs every time.
 */
using System;

namespace CyteVan
{
    public partial class CyteVanCommon : IDisposable
    {
        unsafe gstreamerCommon* pUnmanaged;
        /// <summary>
        /// Static, so the once-only check in LogInfoOnce spans all instances and static callers
        /// alike.
        /// </summary>
        static Boolean m_InfoLogged = false;
        public Int32 value;

        public unsafe CyteVanCommon()
        {
            pUnmanaged = gstreamerCommon_new();
        }

        /// <summary>
        /// GetExecutingAssembly is this wrapper's own assembly, not the calling application's.
        /// </summary>
        public static Version GetAssVersion()
        {
            // Get the Version information in format [Major].[Minor].[Build].[Revision]
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }

        public static String GetAssLocation()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().Location;
        }

        public static void LogInfo()
        {
            Version lver;
            String lname;

            lname = System.Reflection.Assembly.GetExecutingAssembly().Location;
            TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.msgINFO, TORLATIX.Core.clsCore.enmClassTypes.GSTREAMER, "TORLATIX.gstreamer", "LogInfo", "Location: " + lname);
            lver = GetAssVersion();
            TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.msgINFO, TORLATIX.Core.clsCore.enmClassTypes.GSTREAMER, "TORLATIX.gstreamer", "LogInfo", "version: " + lver.ToString());
            m_InfoLogged = true;
        }

        public static void LogInfoOnce()
        {
            if (m_InfoLogged == false)
                LogInfo();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                emptyFunction1();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
