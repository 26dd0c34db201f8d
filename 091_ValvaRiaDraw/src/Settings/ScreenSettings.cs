/*
 * Persists the main window's size, position and state as JSON between sessions. Load restores the
 * geometry only if the saved rectangle still overlaps a screen's working area; otherwise WPF
 * chooses placement. Save overwrites the file with the window's current values.
 */
using Newtonsoft.Json;
using System.IO;
using System.Windows;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using Formatting = Newtonsoft.Json.Formatting;
using System.Windows.Forms;

namespace ValvaRia.Draw.Settings
{
    public static class ScreenSettings
    {
        /// <summary>
        /// The ValvaRiaDraw folder must already exist before Save, since writing the file does not
        /// create it.
        /// </summary>
        private static string screenSettingFile = Path.Combine(V9DataStructure.RootFolder, @"ValvaRiaDraw\screenSetting.json");
        public static void Load(MainWindow window)
        {
            if (File.Exists(screenSettingFile))
            {
                var setting = Newtonsoft.Json.JsonConvert.DeserializeObject<ScreenSetting>(File.ReadAllText(screenSettingFile));

                // Doubles are truncated to int for this test. Example: a window saved at Left
                // 2000, Top 100, 800 x 600, with now only one 1920 x 1080 screen, spans x 2000 to
                // 2800, misses the working area, and gets default values.
                if (IsVisibleOnAnyScreen(new System.Drawing.Rectangle((int)setting.Left, (int)setting.Top, (int)setting.Width, (int)setting.Height)))
                {
                    window.Height = setting.Height;
                    window.Width = setting.Width;
                    window.Top = setting.Top;
                    window.Left = setting.Left;
                }
                else
                {
                    SetWindowDefaultsValues(window);
                }

                // The saved state is applied even when the geometry was reset, so a maximized
                // window reopens maximized.
                window.WindowState = setting.WindowState;
            }
            else
            {
                SetWindowDefaultsValues(window);
                window.WindowState = WindowState.Normal;
            }
        }

        public static void Save(MainWindow window)
        {
            var setting = new ScreenSetting()
            {
                Height = window.Height,
                Width = window.Width,
                Left = window.Left,
                Top = window.Top,
                WindowState = window.WindowState,
            };
            File.WriteAllText(screenSettingFile, Newtonsoft.Json.JsonConvert.SerializeObject(setting));
        }

        private static void SetWindowDefaultsValues(MainWindow window)
        {
            // NaN leaves size and position unset, so WPF sizes the window automatically and places
            // it by its startup location.
            window.Top= double.NaN;
            window.Left= double.NaN;
            window.Width= double.NaN;
            window.Height= double.NaN;
        }

        /// <summary>
        /// Returns true as soon as one screen's working area intersects the rectangle, and false
        /// when none does.
        /// </summary>
        private static bool IsVisibleOnAnyScreen(System.Drawing.Rectangle rect)
        {
            foreach (var screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(rect))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Shape of the JSON file; property names are the JSON keys, so a renamed property loads as
        /// its default value from older files.
        /// </summary>
        public class ScreenSetting
        {
            public double Height { get; set; }
            public double Width { get; set; }
            public double Top { get; set; }
            public double Left { get; set; }
            public WindowState WindowState { get; set; }
        }
    }
}
