// Stand-in: the unfolding scans of VX's main window (DigiSewer, Panoramo, RPP) and the Rausch 3D viewer and scanner
// are run by the camera makers' own programs, which are not on this machine. This class keeps the calls VX makes
// (MainForm.AnalysisAndRepair/.ReportingAndLogin) and says in the log that the program is not there; it unfolds nothing.
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Unfolding
{
    /// <summary>
    /// Starts the unfolding scan of the current inspection with the chosen unfolding program, and the Rausch 3D tools.
    /// </summary>
    public class ValvaRiaUnfolding
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Unfolding.ValvaRiaUnfolding";

        /// <summary>The unfolding programs; the value is kept as the "UnfoldingType" setting (1 by default).</summary>
        public enum enmUnfolding
        {
            DigiSewer = 1,
            Panoramo = 2,
            RPP = 3
        }

        private readonly WCUSEREntities m_context;

        public ValvaRiaUnfolding(WCUSEREntities context)
        {
            m_context = context;
        }

        /// <summary>
        /// Runs the unfolding of the current inspection with the given program.
        /// </summary>
        public void Start(enmUnfolding unfoldingType, MiraRio.ValvaRiaCOMM valvaRiaComm, bool liveVideoMode)
        {
            NotAvailable("Start", unfoldingType.ToString());
        }

        public static void RunRausch3DViewer()
        {
            NotAvailable("RunRausch3DViewer", "Rausch 3D viewer");
        }

        public static void RunRausch3DScanner(MiraRio.ValvaRiaCOMM valvaRiaComm)
        {
            NotAvailable("RunRausch3DScanner", "Rausch 3D scanner");
        }

        private static void NotAvailable(string method, string program)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.UC, CLASS_NAME, method,
                "The unfolding program is not installed on this machine: " + program);
        }
    }
}
