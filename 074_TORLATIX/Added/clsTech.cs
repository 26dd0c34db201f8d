// TORLATIX.Tech: the assembly-level helpers the players and grabbers call (clsTech), written from their calls: the
// location of this assembly (players and overlays look for their files beside it), its file version, a one-time log
// line with its name and version, and the service data file VX's service tools create for support.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Ionic.Zip;
using TORLATIX.Core;
using TORLATIX.Core.Logs;

namespace TORLATIX.Tech
{
    public static class clsTech
    {
        static bool s_InfoLogged;

        /// <summary>The full path of the TORLATIX.Tech assembly.</summary>
        public static string GetAssLocation() => typeof(clsTech).Assembly.Location;

        /// <summary>The file version of the TORLATIX.Tech assembly (VX's service tools show it).</summary>
        public static Version GetAssFileVersion()
        {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(GetAssLocation());
            return new Version(fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart, fvi.FilePrivatePart);
        }

        /// <summary>
        /// Writes the service data file support asks for: a zip of the log folder and the running
        /// program's settings folder (the folders that exist) in the temporary folder. Returns its path.
        /// </summary>
        public static string CreateServiceData()
        {
            string fileName = Path.Combine(Path.GetTempPath(), "ServiceData_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip");
            using (var zip = new ZipFile())
            {
                if (Directory.Exists(LoggerConfiguration.LogFolder))
                    zip.AddDirectory(LoggerConfiguration.LogFolder, "Logs");
                if (Directory.Exists(clsCore.RunningAppConfigFolder))
                    zip.AddDirectory(clsCore.RunningAppConfigFolder, "Settings");
                zip.Save(fileName);
            }
            return fileName;
        }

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
