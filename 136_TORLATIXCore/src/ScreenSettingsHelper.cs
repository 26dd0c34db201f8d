/*
 * Saves and restores the position of Windows Forms windows, one entry per form type, in a single
 * XML file named by ScreenSettingsFilePath. Saving reads the whole list, updates or adds the
 * form's entry, and writes the list back. Restoring looks up the entry, or falls back to reading
 * the file as one legacy entry. It then picks the saved monitor or the primary screen and applies
 * the position, plus size and maximized state when asked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.Core
{
    public class ScreenSettingsHelper : SettingsHelper<List<ScreenSettingsHelper.ScreenSettings>>
    {

        #region Klassen

        /// <summary>
        /// One saved entry; XmlSerializer writes its public settable properties, so renaming them
        /// breaks reading existing files.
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

        #endregion

        #region Öffentliche Properties

        /// <summary>
        /// Used by save, restore and the legacy fallback; when it is blank, restore does nothing
        /// and the save fails silently inside SaveSettings' catch.
        /// </summary>
        public static string ScreenSettingsFilePath { get; set; }

        #endregion

        #region Öffentliche Methode

        public static void SaveScreenSettings(Form form)
        {

            // Screen.FromControl returns the monitor holding the largest part of the form; its
            // device name lets restore find that monitor again.
            var deviceName = Screen.FromControl(form).DeviceName;

            // Lese bereits gespreicherte Einstellungen.
            var screenSettingsList = RestoreSettings(ScreenSettingsFilePath);

            // Prüfe, ob das Formular bereits ein Eintrag hat.
            if (screenSettingsList == null)
            {
                screenSettingsList = new List<ScreenSettings>(1);
            }

            // Entries are matched by full type name, so every instance of one form class shares a
            // single entry and each save overwrites it.
            var screenSettings =
                screenSettingsList.FirstOrDefault(
                    s => s.FormTypeFullName == form.GetType().FullName);
            if (screenSettings == null)
            {
                screenSettings = new ScreenSettings();
                screenSettingsList.Add(screenSettings);
            }

            // Schreibe Einstellungen zurück in den Eintrag der Liste.
            screenSettings.FormTypeFullName = form.GetType().FullName;
            screenSettings.DeviceName = deviceName;
            screenSettings.LocationX = form.Location.X;
            screenSettings.LocationY = form.Location.Y;
            screenSettings.Width = form.Width;
            screenSettings.Height = form.Height;
            screenSettings.Maximized = form.WindowState == FormWindowState.Maximized;

            SaveSettings(screenSettingsList, ScreenSettingsFilePath);

        }

        public enum ScreenRestoreOptions
        {
            ScreenCentered,
            ScreenAndLocation,
            All
        }

        /// <summary>
        /// Stellt eine vorhandene Datei wieder her, die ein Formular
        /// schon mal geschlossen wurde.
        /// </summary>
        /// <param name="form">
        /// Formular, dem die letzten gespeicherten Einstellungen hergestellt
        /// werden sollen.
        /// </param>
        /// <param name="options">
        /// Optional: Welche Einstellungen sollen wiederhergestellt werden.
        /// </param>
        /// <param name="formName">Optional: Der Name des Formulars.</param>
        public static void RestoreScreenSettings(Form form,
            ScreenRestoreOptions options = ScreenRestoreOptions.ScreenAndLocation
            , string formName = null)
        {

            // Lese bereits gespreicherte Einstellungen.
            var screenSettingsList = RestoreSettings(ScreenSettingsFilePath);

            // Setze die gespeicherten Einstellungen wieder in das Formular ein.
            var settings =
                screenSettingsList?.FirstOrDefault(
                    screenSet =>
                    screenSet.FormTypeFullName == (formName ?? form.GetType().FullName));
            if (settings == null)
            {

                // No matching list entry: try reading the file as one bare ScreenSettings object,
                // which BackwardCompatibilityRestore tags as MainForm.
                settings = BackwardCompatibilityRestore();

                // Legacy settings are applied only when the form's short type name starts with
                // formName, or with MainForm when formName is null; for example, a class named
                // MainFormEx qualifies.
                if (settings == null || !form.GetType().Name.StartsWith(formName ?? settings.FormTypeFullName))
                {
                    // Ansonsten Standardverhalten ausfühen.
                    return;
                }

            }

            // If the saved monitor is no longer present, the primary screen is used instead.
            var screen = Screen.AllScreens.FirstOrDefault(x => x.DeviceName == settings.DeviceName) 
                ?? Screen.PrimaryScreen;

            form.StartPosition = FormStartPosition.Manual;

            var location = new Point(settings.LocationX, settings.LocationY);
            if (options == ScreenRestoreOptions.ScreenCentered)
            {
                // Centers the form in the working area; for example, width 1920, left 0 and form
                // width 800 give x = 960 + 0 - 400 = 560.
                var x = screen.WorkingArea.Width/2 + screen.WorkingArea.Left - form.Width/2;
                var y = screen.WorkingArea.Height/2 + screen.WorkingArea.Top - form.Height/2;
                location = new Point(x, y);
            }

            // Überprüfe, ob das Bild in die eingestellte Schirmfläche passt.
            // Wenn nicht, setze es an den Rand.
            if (screen.Bounds.Contains(location))
            {
                // Turns the absolute point into an offset from the screen's top-left; for example,
                // bounds starting at X 1920 and a saved X of 2000 give offset 80, and adding the
                // bounds back below yields 2000 again.
                location.X = location.X - screen.Bounds.X;
                location.Y = location.Y - screen.Bounds.Y;
            }
            else
            {
                // A point outside the chosen screen, as after falling back to the primary screen,
                // snaps the form to that screen's top-left corner.
                location.X = 0;
                location.Y = 0;
            }

            // Bewege Bildschirm zum Startpunkt der screen.
            form.Location = screen.Bounds.Location + (Size) location;

            if (options != ScreenRestoreOptions.All)
            {
                return;
            }

            // Setze Breite und Höhe nur dann, wenn die Breite + Startpunkt
            // noch in den Schirm passt.
            if (settings.Width + location.X <= screen.Bounds.Width)
            {
                // Size checks use the offset; for example, offset 80 plus a saved width of 1900
                // exceeds a 1920-wide screen, so the current width is kept.
                form.Width = settings.Width;
            }
            if (settings.Height + location.Y <= screen.Bounds.Height)
            {
                form.Height = settings.Height;
            }

            form.WindowState = settings.Maximized
                ? FormWindowState.Maximized
                : FormWindowState.Normal;
        }

        /// <summary>
        /// Reads the settings file as a single ScreenSettings object; a file in the current list
        /// format fails to deserialize and yields null.
        /// </summary>
        private static ScreenSettings BackwardCompatibilityRestore()
        {
            if (string.IsNullOrWhiteSpace(ScreenSettingsFilePath)
                || !File.Exists(ScreenSettingsFilePath))
                return null;

            ScreenSettings settings = null;
            var serializer =
                new XmlSerializer(typeof (ScreenSettings));
            using (var reader = XmlReader.Create(ScreenSettingsFilePath))
            {
                try
                {
                    settings = (ScreenSettings) serializer.Deserialize(reader);
                    settings.FormTypeFullName = "MainForm";
                }
                catch
                {
                    // ignored
                }
            }

            return settings;
        }

        #endregion
    }
}
