/*
 * Finds the location and file version of the executing assembly and writes both to the log as
 * forced SYSINFO messages. LogInfoOnce does this at most once per process, guarded by a static
 * flag.
 */
using System.Diagnostics;
using System.Reflection;

namespace TORLATIX.Core
{
    public static class clsCore_Win
    {
        private const string CLASS_NAME = "clsCore_Win";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WIN_OS;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.INFO;

        private static bool m_InfoLogged = false;

        //-------------------------------------
        public static System.Version GetAssFileVersion()
        {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            return new System.Version(fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart, fvi.FilePrivatePart);
        }

        //-------------------------------------
        public static string GetAssLocation()
        {
            return Assembly.GetExecutingAssembly().Location;
        }

        //-------------------------------------
        private static void LogInfo()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.SYSINFO, CLASS_TYPE, CLASS_NAME, "LogInfo", "Location: " + clsCore_Win.GetAssLocation());
            System.Version b = clsCore_Win.GetAssFileVersion();
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.SYSINFO, CLASS_TYPE, CLASS_NAME, "LogInfo", "RELEASE version: " + b.ToString());
        }

        //-------------------------------------
        public static void LogInfoOnce()
        {
            if (!m_InfoLogged)
            {
                LogInfo();
                // Set only after both messages are written, so an exception while logging leaves
                // it false and a later call tries again.
                m_InfoLogged = true;
            }
        }
    }
}
