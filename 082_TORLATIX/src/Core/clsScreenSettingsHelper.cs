/*
 * Persists and restores each form's window placement in one XML file, read and written whole
 * through clsSettingsHelper as a list of ScreenSettings keyed by form type name.
 * SaveScreenSettings merges the current form's screen, normal-state bounds and maximized flag into
 * that list. RestoreScreenSettings finds the entry, falls back to an older single-entry file,
 * picks the screen by device name and places the form on it. A GDI query also gives a display's
 * scaling ratio.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.Core
{
    public class clsScreenSettingsHelper
    {
        /// <summary>
        /// One entry per form; XmlSerializer fills it through the public settable properties.
        /// </summary>
        public class ScreenSettings
        {
            public string FormTypeFullName { get; set; }
            public string DeviceName { get; set; }
            public int LocationX { get; set; }
            public int LocationY { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
            public bool Maximized { get; set; }
        }

        public enum DeviceCap : int
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117
        }

        /// <summary>
        /// ScreenCentered centers the form in the saved screen's working area, ScreenAndLocation
        /// uses the saved position, and All also applies the saved size and maximized state.
        /// </summary>
        public enum ScreenRestoreOptions
        {
            ScreenCentered,
            ScreenAndLocation,
            All
        }

        [DllImport("gdi32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

        public static void SaveScreenSettings(Form form, string screenSettingsFilePath)
        {
            Screen screen = Screen.FromControl(form);

            //where am I now?
            List<ScreenSettings> settingsList = clsSettingsHelper.RestoreSettings<List<ScreenSettings>>(screenSettingsFilePath)
                                                ?? new List<ScreenSettings>(1);

            ScreenSettings currentFormSettings = null;
            Type formType = form.GetType();

            foreach (ScreenSettings screenSetting in settingsList)
            {
                if (screenSetting.FormTypeFullName == formType.FullName)
                {
                    currentFormSettings = screenSetting;
                    break;
                }
            }

            // There is no entry yet, which also happens when the file was missing or unreadable
            // and an empty list was used, so one is appended.
            if (currentFormSettings == null)
            {
                currentFormSettings = new ScreenSettings();
                settingsList.Add(currentFormSettings);
            }

            currentFormSettings.FormTypeFullName = form.GetType().FullName;
            currentFormSettings.DeviceName = screen.DeviceName;
            // While minimized or maximized, RestoreBounds holds the normal-state rectangle, so the
            // saved size is the one to return to.
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            currentFormSettings.LocationX = bounds.X;
            currentFormSettings.LocationY = bounds.Y;
            currentFormSettings.Width = bounds.Width;
            currentFormSettings.Height = bounds.Height;
            currentFormSettings.Maximized = form.WindowState == FormWindowState.Maximized;

            // All forms' entries are written back; failures are logged inside SaveSettings, not
            // thrown.
            clsSettingsHelper.SaveSettings(settingsList, screenSettingsFilePath);

        }

        public static void RestoreScreenSettings(Form form, string screenSettingsFilePath, ScreenRestoreOptions options = ScreenRestoreOptions.ScreenAndLocation, string formName = null)
        {
            List<ScreenSettings> settingsList = clsSettingsHelper.RestoreSettings<List<ScreenSettings>>(screenSettingsFilePath);
            if (settingsList == null)
            {
                settingsList = new List<ScreenSettings>();
            }

            ScreenSettings settings = null;

            // An explicit formName replaces the lookup key, while SaveScreenSettings always stores
            // under the full type name.
            string formTypeName = form.GetType().FullName;
            if (!string.IsNullOrEmpty(formName))
            {
                formTypeName = formName;
            }

            foreach (ScreenSettings setting in settingsList)
            {
                if (setting.FormTypeFullName == formTypeName)
                {
                    settings = setting;
                    break;
                }
            }

            if (settings == null)   // test if this is an old settings file and restore
            {
                settings = BackwardCompatibilityRestore(screenSettingsFilePath);
                // The old entry is tagged "MainForm" and is used only if the form's short type
                // name starts with formName, or with "MainForm" when formName is null; otherwise
                // nothing changes.
                if (settings == null || !form.GetType().Name.StartsWith(formName ?? settings.FormTypeFullName))
                    return;
            }

            //where should it be restored now?
            Screen restoredScreen = Screen.PrimaryScreen;
            // A saved monitor that is no longer present falls back to the primary screen.
            foreach (Screen scn in Screen.AllScreens)
            {
                if (scn.DeviceName == settings.DeviceName)
                {
                    restoredScreen = scn;
                    break;
                }
            }

            if (restoredScreen == null)
            {
                return;
            }

            form.StartPosition = FormStartPosition.Manual;
            Point location = new Point(settings.LocationX, settings.LocationY);

            // default is center of screen!!
            if (options == ScreenRestoreOptions.ScreenCentered)
            {
                // E.g. working area Left 0 and Width 1920 with form width 800 give x = 960 + 0 -
                // 400 = 560.
                int x = restoredScreen.WorkingArea.Width / 2 + restoredScreen.WorkingArea.Left - form.Width / 2;
                int y = restoredScreen.WorkingArea.Height / 2 + restoredScreen.WorkingArea.Top - form.Height / 2;
                location = new Point(x, y);
            }

            // Converts the point to an offset from the screen's corner; a point off that screen
            // becomes offset 0,0. E.g. bounds X 1920 and saved X 2000 give offset 80 and final X
            // 2000; saved X 100 gives final X 1920.
            if (restoredScreen.Bounds.Contains(location))   // point is WITHIN the screen
            {
                location.X = location.X - restoredScreen.Bounds.X;
                location.Y = location.Y - restoredScreen.Bounds.Y;
            }
            else
            {
                location.X = 0;
                location.Y = 0;
            }

            form.Location = restoredScreen.Bounds.Location + (Size)location;

            if (options != ScreenRestoreOptions.All)
            {
                return;
            }

            // Each dimension is applied only if it fits from the offset, e.g. offset X 80 plus
            // width 1900 exceeds a 1920-wide screen, so the width stays.
            if (settings.Width + location.X <= restoredScreen.Bounds.Width)
            {
                form.Width = settings.Width;
            }
            if (settings.Height + location.Y <= restoredScreen.Bounds.Height)
            {
                form.Height = settings.Height;
            }

            form.WindowState = settings.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
        }

        /// <summary>
        /// Reads the file as one ScreenSettings root instead of a list; returns null for a blank
        /// path, a missing file, or any deserialization error, which the catch discards.
        /// </summary>
        private static ScreenSettings BackwardCompatibilityRestore(string screenSettingsFilePath)
        {
            if (clsStr.IsNullOrWhiteSpace(screenSettingsFilePath) || !File.Exists(screenSettingsFilePath))
            {
                return null;
            }

            ScreenSettings settings = null;
            XmlSerializer serializer = new XmlSerializer(typeof(ScreenSettings));
            using (XmlReader xr = XmlReader.Create(screenSettingsFilePath))
            {
                try
                {
                    settings = (ScreenSettings) serializer.Deserialize(xr);
                    // That root carries no form key, so it is tagged "MainForm" for the name check
                    // in RestoreScreenSettings.
                    settings.FormTypeFullName = "MainForm";
                }
                catch { }
            }
            return settings;
        }

        /// <summary>
        /// Returns DESKTOPVERTRES divided by VERTRES for the named display, rounded to two
        /// decimals, e.g. 1620 over 1080 gives 1.5; a blank name or a failed CreateDC gives 1.0.
        /// </summary>
        private static double GetWindowsScreenScalingFactor(string deviceName)
        {
            IntPtr desktopDC = IntPtr.Zero;
            if (!clsStr.IsNullOrWhiteSpace(deviceName))
            {
                desktopDC = CreateDC(null, deviceName, null, IntPtr.Zero);
            }
            if (desktopDC == IntPtr.Zero)
            {
                return 1.0d;
            }
            int physicalScreenHeight = GetDeviceCaps(desktopDC, (int)DeviceCap.VERTRES);
            int logicalScreenHeight = GetDeviceCaps(desktopDC, (int)DeviceCap.DESKTOPVERTRES);

            return Math.Round((double)logicalScreenHeight / (double)physicalScreenHeight, 2);
        }
    }
}
