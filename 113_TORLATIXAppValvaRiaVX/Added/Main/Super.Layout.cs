using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public static partial class Super
    {
        /// <summary>
        /// Shows again the docked windows the user has closed on the given window (an object
        /// window's dock manager, else the one whose docking areas the window holds).
        /// </summary>
        public static void DockmanagerShowHiddenWindows(Form form, string caption = null)
        {
            var dockManager = (form as FormBase)?.DockManager
                ?? form?.Controls.OfType<Infragistics.Win.UltraWinDock.WindowDockingArea>().Select(a => a.Owner).FirstOrDefault(o => o != null);
            DockmanagerShowHiddenWindows(dockManager);
        }

        /// <summary>
        /// Keeps the window's layout in the named layout profile: the profile takes the font the
        /// window shows (a locked profile stays as it is).
        /// </summary>
        public static void SaveDockManagerSettings(Form form, string profileName, Infragistics.Win.UltraWinDock.UltraDockManager dockManager, IEnumerable<GridContainer> gridContainers = null)
        {
            var profile = LayoutProfile.GetByName(profileName, false);
            if (form == null || profile == null || profile.IsLocked)
                return;
            profile.Fontname = form.Font.Name;
            profile.Fontsize = form.Font.Size;
        }

        /// <summary>Keeps an object window's grid layout in the profile.</summary>
        public static void SetColumnSettings(Form form, LayoutProfile profile, IEnumerable<GridContainer> grids)
        {
            profile?.SaveLayoutForGrids(form, grids?.Cast<Control>().ToList() ?? new List<Control>(), System.Guid.Empty);
        }

        /// <summary>Keeps the main window's layout in the named layout profile.</summary>
        public static void SaveDockmanagerSettings(string profileName)
        {
            SaveDockManagerSettings(TheMainForm, profileName, null);
        }
    }
}
