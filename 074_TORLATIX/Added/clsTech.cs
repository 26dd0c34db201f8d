// TORLATIX.Tech: the assembly-level helpers the players and grabbers call (clsTech), written from their calls: the
// location of this assembly (players and overlays look for their files beside it) and a one-time log line with
// its name and version.
using System.Reflection;
using TORLATIX.Core;

namespace TORLATIX.Tech
{
    public static class clsTech
    {
        static bool s_InfoLogged;

        /// <summary>The full path of the TORLATIX.Tech assembly.</summary>
        public static string GetAssLocation() => typeof(clsTech).Assembly.Location;

        /// <summary>Logs the assembly's name, version and location, the first time only.</summary>
        public static void LogInfoOnce()
        {
            if (s_InfoLogged)
                return;
            s_InfoLogged = true;
            AssemblyName name = typeof(clsTech).Assembly.GetName();
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.cTechMultimedia, "clsTech", "LogInfoOnce",
                name.Name + " V" + name.Version + ", " + GetAssLocation());
        }
    }
}
