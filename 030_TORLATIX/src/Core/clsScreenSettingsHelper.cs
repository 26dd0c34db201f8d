using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace TORLATIX.Core
{
	/// <summary>
	/// Saves current screen settings and restores them for next time.
	/// - fix for multiscreen
	/// - backward compatibility in restore 
	/// - option for how to restore screen - maximized, at last used location, on last used monitor
	/// </summary>
	public class clsScreenSettingsHelper
    {
		/// <summary>
		/// Screen settings
		/// </summary>
        public class ScreenSettings
        {
			/// <summary>
			/// Full name of WinForm type.
			/// </summary>
            public string FormTypeFullName { get; set; }
            /// <summary>
            /// Screen name.
            /// </summary>
            public string DeviceName { get; set; }   
            /// <summary>
            /// Screen X location.
            /// </summary>
            public int LocationX { get; set; }
			/// <summary>
			/// Screen Y location.
			/// </summary>
			public int LocationY { get; set; }
			/// <summary>
			/// Screen width.
			/// </summary>
			public int Width { get; set; }
			/// <summary>
			/// Screen height.
			/// </summary>
			public int Height { get; set; }
			/// <summary>
			/// Screen maximized.
			/// </summary>
            public bool Maximized { get; set; }
        }

		/// <summary>
		/// List of adjustments.
		/// </summary>
        public enum DeviceCap
        {
            /// <summary>
            /// GDI GetDeviceCaps indexes: VERTRES is the logical height, DESKTOPVERTRES the
            /// physical height in pixels.
            /// </summary>
            VERTRES = 10                    // Screen height in Pixel
            , DESKTOPVERTRES = 117          // Height


        }

		/// <summary>
		/// Screen restore settings.
		/// </summary>
		public enum ScreenRestoreOptions
		{
			/// <summary>
			/// Is screen centered, location is ignored.
			/// </summary>
			ScreenCentered,
			/// <summary>
			/// Take primary screen setting and related location.
			/// </summary>
			ScreenAndLocation,
			/// <summary>
			/// Take primary screen setting with all details (location and size).
			/// </summary>
			All
		}

		/// <summary>
		/// Returns device specific information for the given device context.
		/// </summary>
		/// <param name="hDC">Handle of the actual device</param>
		/// <param name="nIndex">Index of the requested capability.</param>
		/// <returns>Value of the requested capability.</returns>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = true)]
		static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

		//create a device context (DC) by using the CreateDC function
		[DllImport("gdi32.dll")]
		private static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

		/// <summary>
		/// Save screen location, size, etc. to XML file.
		/// </summary>
		/// <param name="form">WinForm.</param>
		/// <param name="screenSettingsFilePath">Full path to XML file.</param>
		public static void SaveScreenSettings(Form form, string screenSettingsFilePath)
        {
            Screen currentScreen = Screen.FromControl(form);

			// A missing or unreadable file yields null, so saving starts a fresh list; new forms
			// are added at the end.
			List<ScreenSettings> screenSettings =
				clsSettingsHelper.RestoreSettings<List<ScreenSettings>>(screenSettingsFilePath) ?? 	// desired solution, new ones on the end of list
				new List<ScreenSettings>(1);

			ScreenSettings screenSetting = null;
			Type type = form.GetType();
			// One entry per form type full name; the first match is updated in place so the file
			// keeps no duplicates.
			foreach (ScreenSettings item in screenSettings)
            {
				if (item.FormTypeFullName == type.FullName)
				{
					screenSetting = item;
					break;
				}
            }
			if (screenSetting == null)
			{
				screenSetting = new ScreenSettings();
				screenSettings.Add(screenSetting);
			}

			screenSetting.FormTypeFullName = form.GetType().FullName;
			screenSetting.DeviceName = currentScreen.DeviceName;
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            screenSetting.LocationX = bounds.X;
            screenSetting.LocationY = bounds.Y;
            screenSetting.Width = bounds.Width;
            screenSetting.Height = bounds.Height;
            // A maximized or minimized form stores its normal bounds.
            screenSetting.Maximized = form.WindowState == FormWindowState.Maximized;

			// Rewrites the whole list; write errors are logged inside SaveSettings, not passed on.
			clsSettingsHelper.SaveSettings(screenSettings, screenSettingsFilePath);
        }

		/// <summary>
		/// Restore screen location, size, etc. from XML file.
		/// </summary>
		/// <param name="form">WinForm.</param>
		/// <param name="screenSettingsFilePath">Full path to XML file.</param>
		/// <param name="options">Threatment level, how to render screen.</param>
		/// <param name="formName">Name of form, if not set type of Form will be used.</param>
		public static void RestoreScreenSettings(Form form, string screenSettingsFilePath, ScreenRestoreOptions options = ScreenRestoreOptions.ScreenAndLocation, string formName = null)
        {
			// No file or unreadable file: the form keeps its own start position.
			List<ScreenSettings> screenSettings	= clsSettingsHelper.RestoreSettings<List<ScreenSettings>>(screenSettingsFilePath);
			if (screenSettings == null)
			{
				screenSettings = new List<ScreenSettings>();
			}

			ScreenSettings screenSetting = null;
			string useFormName = form.GetType().FullName;
			// A non-empty formName replaces the type full name as the lookup key.
			if (!string.IsNullOrEmpty(formName)) useFormName = formName;
            foreach (ScreenSettings item in screenSettings)
            {
                if (item.FormTypeFullName == useFormName)
                {
					screenSetting = item;
					break;
                }
            }
			if (screenSetting == null)
			{
				// Old files hold a single ScreenSettings element; it is labelled "MainForm" and
				// only applies when the form's short type name starts with formName, or with that
				// label when formName is null.
				screenSetting = BackwardCompatibilityRestore(screenSettingsFilePath);
				if (screenSetting == null ||
					  !form.GetType().Name.StartsWith(formName ?? screenSetting.FormTypeFullName))
					return;
			}

			// Screen Detais
			Screen screen = Screen.PrimaryScreen;

			// find right screen
			foreach (Screen scr in Screen.AllScreens)
			{
				// Device names are matched exactly; if the saved monitor is gone the primary
				// screen stays in use.
				if (scr.DeviceName == screenSetting.DeviceName)
				{
					screen = scr;
					break;
				}
			}
			if (screen == null)
			{
				return;
			}

			// Needed or the form ignores the location set below and uses its designer start
			// position.
			form.StartPosition = FormStartPosition.Manual;

			Point pos = new Point(screenSetting.LocationX, screenSetting.LocationY);
			if (options == ScreenRestoreOptions.ScreenCentered)
			{
				// Centre in the working area, e.g. area 1920 wide at left 0 and form 800 wide
				// gives x = 960 - 400 = 560.
				int locX = screen.WorkingArea.Width / 2 + screen.WorkingArea.Left - form.Width / 2;
				int locY = screen.WorkingArea.Height / 2 + screen.WorkingArea.Top - form.Height / 2;
				pos = new Point(locX, locY);
			}

			// correct location (do not deviate to other screen or below)
			if (screen.Bounds.Contains(pos))
			{
				// offset to the screen must be elemineted, 
				// as pos contains the absoult coordinate
				pos.X = pos.X - screen.Bounds.X;
				// Converts to an offset within the screen; the screen origin is added back when
				// the location is set.
				pos.Y = pos.Y - screen.Bounds.Y;
			}
			else
			{
				// do not center on the primary screen: with more than 2 screens, the last one has no location reference
				pos.X = 0;
				// A point outside the chosen screen is placed at that screen's top-left corner.
				pos.Y = 0;
			}

			form.Location = screen.Bounds.Location + (Size)pos;
			if (options == ScreenRestoreOptions.All)
			{
				// -------------
				// correct width
				if (screenSetting.Width + pos.X <= screen.Bounds.Width)
				{ // width check
					// Size is only restored when it fits from the offset to the screen's right
					// edge; otherwise the current width stays.
					form.Width = screenSetting.Width;
				}
				// ---------------
				// correct height
				if (screenSetting.Height + pos.Y <= screen.Bounds.Height)
				{// height check
					// Same check against the bottom edge for the height.
					form.Height = screenSetting.Height;
				}
				// ------------
				// correct maximized
				form.WindowState = screenSetting.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
			}
		}

		/// <summary>
		/// Backward compatibility from orgianally RFID saving.
		/// </summary>
		/// <param name="screenSettingsFilePath">XML file.</param>
		/// <returns>Screen Settings</returns>
        private static ScreenSettings BackwardCompatibilityRestore(string screenSettingsFilePath)
        {
			// Reads the old single-object format; any parse failure returns null rather than
			// throwing.
			if ((!TORLATIX.Core.clsStr.IsNullOrWhiteSpace(screenSettingsFilePath)) && System.IO.File.Exists(screenSettingsFilePath)) {

				ScreenSettings screenSettings = null;
				var serializer = new XmlSerializer(typeof(ScreenSettings));
				// uses Xml reader, as it ignores namespaces and can read in a generic way, XmlDocument works as well, but has some issues with namespaces

				using (var reader = System.Xml.XmlReader.Create(screenSettingsFilePath))
				{
					try
					{
						screenSettings = (ScreenSettings)serializer.Deserialize(reader);
						// Old files carry no form name, so the entry is tagged with this fixed
						// label.
						screenSettings.FormTypeFullName = "MainForm";
					}
					catch
					{
                        // ignore
					}
				}
				return screenSettings;
			}
			return null;
        }

		/// <summary>
		/// Determine windows screen zoom factor, as on Highres screens f.ex. 1.25 for 125%. 
		/// </summary>
		/// <param name="deviceName">Screen name.</param>
		/// <returns>Scaling factor, f.ex. "1.25" for 125%.</returns>
		private static double GetWindowsScreenScalingFactor(string deviceName)
        {
			IntPtr desktopDc = IntPtr.Zero;

			if (!TORLATIX.Core.clsStr.IsNullOrWhiteSpace(deviceName))
			{
				desktopDc = CreateDC(null, deviceName, null, IntPtr.Zero);
			}
			// No device name or CreateDC failed: assume no scaling.
			if (desktopDc == IntPtr.Zero)
				return 1d;

			// Get metrics from the display
			int LogicalScreenHeight = GetDeviceCaps(desktopDc, (int)DeviceCap.VERTRES);
			// Factor is physical over logical height, e.g. 1350 / 1080 = 1.25 for 125%.
			int PhysicalScreenHeight = GetDeviceCaps(desktopDc, (int)DeviceCap.DESKTOPVERTRES);

			// Factor = physical vertical resolution / logical vertical resolution.

			return Math.Round((double)PhysicalScreenHeight / (double)LogicalScreenHeight, 2);//that's all :)
		}

	}
}
