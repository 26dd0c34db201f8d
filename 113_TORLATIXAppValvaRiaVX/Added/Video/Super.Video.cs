using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.MiraRio;
using TORLATIX.MiraRio.UI;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The program's one video panel and its device layer: the video container moves between the windows that show
    /// video (object windows, the observation entry), and the device layer (ValvaRiaCOMM) runs on the recorder's VCR.
    /// </summary>
    public static partial class Super
    {
        private static VideoContainer s_MainVideoContainer;
        private static Control s_LastVideoContainerPanel;

        /// <summary>The device layer, started by StartValvaRiaCOMM; null while none runs.</summary>
        public static ValvaRiaCOMM ValvaRiaCOMM { get; private set; }

        public static ValvaRiaCOMM ValvaRiaCOMMInstance => ValvaRiaCOMM;

        /// <summary>The video panel, made on first use.</summary>
        public static VideoContainer MainVideoContainer
        {
            get
            {
                if (s_MainVideoContainer == null || s_MainVideoContainer.IsDisposed)
                    s_MainVideoContainer = new VideoContainer { Dock = DockStyle.Fill };
                return s_MainVideoContainer;
            }
        }

        public static bool HasActiveVideoContainer => s_MainVideoContainer != null && !s_MainVideoContainer.IsDisposed;

        /// <summary>
        /// Starts the device layer on a recorder's VCR (null: without video). A running one is kept unless restart
        /// is set; then it is shut down and started again on the VCR given. The windows hear of it (msgActivateOSDPanel).
        /// </summary>
        public static void StartValvaRiaCOMM(global::ValvaRia.VideoInterfaces.IclsVCR vcr, bool restart = false)
        {
            if (ValvaRiaCOMM != null && !restart) return;
            StopValvaRiaCOMM();
            ValvaRiaCOMM wc = new ValvaRiaCOMM();
            wc.vcr = vcr;
            wc.Init();
            ValvaRiaCOMM = wc;
            // the object window in front shows its OSD panel on the new device layer (FormBase: msgActivateOSDPanel)
            TORLATIX.Core.Messaging.SpreadMessage(null, TORLATIX.Core.Messages.msgActivateOSDPanel);
        }

        public static void StopValvaRiaCOMM()
        {
            if (ValvaRiaCOMM == null) return;
            ValvaRiaCOMM.Shutdown();
            ValvaRiaCOMM = null;
        }

        /// <summary>
        /// Moves the video panel into a window's panel, remembering where it was so ChangeBackMainVideoContainerLocation
        /// can return it; force moves it even when that panel holds it already.
        /// </summary>
        public static void ChangeMainVideoContainerLocation(Control panel, bool force)
        {
            if (panel == null) return;
            VideoContainer vc = MainVideoContainer;
            if (vc.Parent == panel && !force) return;
            if (vc.Parent != null && vc.Parent != panel) s_LastVideoContainerPanel = vc.Parent;
            vc.Parent?.Controls.Remove(vc);
            panel.Controls.Add(vc);
            vc.BringToFront();
        }

        /// <summary>Returns the video panel to the window panel it was in before the last move (if that one still stands).</summary>
        public static void ChangeBackMainVideoContainerLocation(bool force)
        {
            if (s_LastVideoContainerPanel == null || s_LastVideoContainerPanel.IsDisposed) return;
            Control panel = s_LastVideoContainerPanel;
            s_LastVideoContainerPanel = null;
            ChangeMainVideoContainerLocation(panel, force);
        }

        /// <summary>Forgets the panel to return to (its window closes).</summary>
        public static void ResetLastVideoContainerPanel() => s_LastVideoContainerPanel = null;

        /// <summary>The OSD panel of the object window in front (FormBase sets it), through which the windows run panel functions.</summary>
        public static ctlOSDPanel CurrentOSDPanel { get; set; }

        /// <summary>Whether observation distances come from the OSD device (the object window's setting).</summary>
        public static bool OSDAutoDistance { get; set; }

        /// <summary>Whether the OSD distance unit last set is metres (else feet).</summary>
        public static bool OSDDistanceUnitIsMeter { get; private set; } = true;

        public static bool OSDInUseIsSoftwareOSD() => ValvaRiaCOMM != null && ValvaRiaCOMM.UseSoftwareOSD;

        /// <summary>Sets the OSD devices' distance unit to a project's unit ("ft": feet, else metres) for this session.</summary>
        public static void SetOSDDistanceUnit(string unit)
        {
            OSDDistanceUnitIsMeter = unit != "ft";
            ValvaRiaCOMM?.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.SetDistUnitGlobally,
                (int)(OSDDistanceUnitIsMeter ? ValvaRiaCOMM.DistanceUnits.meter : ValvaRiaCOMM.DistanceUnits.feet), 1);
        }

        /// <summary>
        /// The distance for an observation: the OSD device's when distances come from it and it has a valid one, else the
        /// one the user enters (proposed: defaultDistance); null when the user cancels. isJWA is passed as the callers do.
        /// </summary>
        public static decimal? GetOSDDistanceOrEnterDistance(decimal? defaultDistance, bool isJWA = false, IWin32Window owner = null)
        {
            if (OSDAutoDistance && ValvaRiaCOMM != null && ValvaRiaCOMM.IsInitialized)
            {
                double d = ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.Distance, out bool valid);
                if (valid) return (decimal)d;
            }
            using (DistanceDialog dlg = new DistanceDialog(defaultDistance ?? 0))
                return dlg.ShowDialog(owner) == DialogResult.OK ? dlg.Distance : null;
        }

        /// <summary>Tells the device layer which kind of object is inspected ("SEC", "LAT", "NOD": the active window's).</summary>
        public static void SetOSDInspectionObject(string secLatNod)
        {
            ValvaRiaCOMM.InspectionObjects o = secLatNod == "LAT" ? ValvaRiaCOMM.InspectionObjects.Lateral
                : secLatNod == "NOD" ? ValvaRiaCOMM.InspectionObjects.Manhole
                : secLatNod == "SEC" ? ValvaRiaCOMM.InspectionObjects.Section : ValvaRiaCOMM.InspectionObjects.none;
            ValvaRiaCOMM?.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.SetInspectionObject, (int)o);
        }

        /// <summary>Stops what the video panel runs and disposes it (the program ends).</summary>
        public static void MainVideoContainerShutDown()
        {
            if (!HasActiveVideoContainer) return;
            s_MainVideoContainer.ShutDownFromExtern();
            s_MainVideoContainer.Dispose();
            s_MainVideoContainer = null;
        }
    }
}
