// ValvaRia VX's window layout profiles, written from their callers (MainForm.RibbonEnabling/.FilterOptions/.ToolEventsAndBackup/.ExecuteTool/.Partial, FormBase.DockingAndSelection,
// GridContainer.DataSource, GlobalMetaForm, ObservationEntryDialog, the ribbon): named profiles the user picks in the
// WINDOWS_DOCK_USEPROFILE combo, each with its font, kept in the program's configuration (section [Profile], one key
// a profile). The profile in use is the one Super.CurrentProfile names; a locked profile can be neither saved over
// nor deleted.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
    public class LayoutProfile
    {
        /// <summary>The profile there is when the configuration holds none; it is locked.</summary>
        public const string DEFAULT_NAME = "default";

        private static readonly List<LayoutProfile> s_All = new List<LayoutProfile>();

        private string m_Fontname;
        private float m_Fontsize;

        /// <summary>A new profile named name, with the font of template (or the program's font), saved at once.</summary>
        public LayoutProfile(string name, LayoutProfile template)
            : this(name, template?.Fontname ?? Super.Fontname, template?.Fontsize ?? Super.Fontsize, false)
        {
            s_All.Add(this);
            Save();
        }

        private LayoutProfile(string name, string fontname, float fontsize, bool isLocked)
        {
            Name = name;
            m_Fontname = fontname;
            m_Fontsize = fontsize;
            IsLocked = isLocked;
        }

        /// <summary>The profiles read from the configuration, in their stored order.</summary>
        public static IEnumerable<LayoutProfile> All => s_All.ToList();

        /// <summary>The profile Super.CurrentProfile names, else null.</summary>
        public static LayoutProfile Current => s_All.FirstOrDefault(p => p.IsCurrent);

        public string Name { get; }

        public bool IsLocked { get; }

        public bool IsCurrent => string.Equals(Name, Super.CurrentProfile, StringComparison.Ordinal);

        public string Fontname
        {
            get => m_Fontname;
            set { m_Fontname = value; Save(); }
        }

        public float Fontsize
        {
            get => m_Fontsize;
            set { m_Fontsize = value; Save(); }
        }

        public Font Font => new Font(m_Fontname, m_Fontsize);

        private static BaseConfig Configuration => TORLATIXCommon.Application.Configuration;

        public static LayoutProfile GetByName(string name, bool ignoreCase)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return s_All.FirstOrDefault(p => string.Equals(p.Name, name, comparison));
        }

        /// <summary>Reads the profiles from the configuration; the current one is the last used, else the first.</summary>
        public static void ReadFromConfiguration()
        {
            s_All.Clear();
            foreach (var entry in Configuration.GetAllKeys(BaseConfig.SEC_PROFILE, false))
            {
                var profile = Parse(entry.Key, Convert.ToString(entry.Value, CultureInfo.InvariantCulture));
                if (profile != null && GetByName(profile.Name, false) == null)
                    s_All.Add(profile);
            }
            if (GetByName(DEFAULT_NAME, true) == null)
                s_All.Insert(0, new LayoutProfile(DEFAULT_NAME, Super.Fontname, Super.Fontsize, true));

            if (Current == null)
            {
                var lastUsed = GetByName(Configuration.GetFirstString("Profiles", "LastUsed", ""), true);
                Super.CurrentProfile = (lastUsed ?? s_All[0]).Name;
            }
        }

        /// <summary>Once the data is loaded, the program takes the font of the current profile.</summary>
        public static void OnDataLoaded()
        {
            var current = Current;
            if (current == null) return;
            Super.Fontname = current.Fontname;
            Super.Fontsize = current.Fontsize;
        }

        /// <summary>Gives form the current profile's font (the dock panes keep the places the form gave them).</summary>
        public static void ApplySettingsToForm(Form form, UltraDockManager dockManager)
        {
            var current = Current;
            if (current == null || form == null) return;
            form.Font = current.Font;
        }

        /// <summary>Gives the list and edit grids of form the current profile's font.</summary>
        public static void ApplyLayoutToGrids(Form form, List<UltraGrid> listGrids, List<UltraGrid> editGrids, Guid templateId)
        {
            var current = Current;
            if (current == null) return;
            foreach (var grid in listGrids.Concat(editGrids).Where(g => g != null))
                grid.Font = current.Font;
        }

        /// <summary>Gives the controls of form (the project view's lists) the current profile's font.</summary>
        public static void ApplyLayoutToGrids(Form form, List<Control> controls, Guid templateId)
        {
            var current = Current;
            if (current == null) return;
            foreach (var control in controls.Where(c => c != null))
                control.Font = current.Font;
        }

        /// <summary>The size of the continuous defect field the observation entry window named formName had, or "".</summary>
        /// <summary>
        /// Keeps in the profile the font the window's grids show (the counterpart of
        /// ApplyLayoutToGrids); a locked profile stays as it is.
        /// </summary>
        public void SaveLayoutForGrids(Form form, List<Control> controls, Guid templateId)
        {
            var shown = controls.FirstOrDefault(c => c != null)?.Font ?? form?.Font;
            if (IsLocked || shown == null) return;
            m_Fontname = shown.Name;
            m_Fontsize = shown.Size;
            Save();
        }

        public string GetFormContDefectSize(string formName)
        {
            return Configuration.GetFirstString(BaseConfig.SEC_LAYOUT, Name + "." + formName + ".ContDefectSize", "");
        }

        /// <summary>Removes the profile from the list and the configuration; the default profile stays.</summary>
        public void Delete()
        {
            if (IsLocked) return;
            s_All.Remove(this);
            Configuration.DeleteAllKeys(BaseConfig.SEC_PROFILE, Name);
        }

        private void Save()
        {
            if (IsLocked) return;
            Configuration.Set(BaseConfig.SEC_PROFILE, Name, ConfigControl.SaveGlobal,
                string.Join("|", m_Fontname, m_Fontsize.ToString(CultureInfo.InvariantCulture)));
        }

        private static LayoutProfile Parse(string name, string value)
        {
            var parts = (value ?? "").Split('|');
            if (string.IsNullOrEmpty(name) || parts.Length < 2) return null;
            if (!float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float size)) return null;
            return new LayoutProfile(name, parts[0], size, false);
        }
    }
}
