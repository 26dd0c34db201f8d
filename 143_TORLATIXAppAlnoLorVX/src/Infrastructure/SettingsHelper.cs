/*
 * Writes settings objects to disk with SoapFormatter and reads them back. SaveSettings creates the
 * parent directory, overwrites the file, then logs and rethrows serialization errors. LoadSettings
 * returns a new default T for a missing, empty or unreadable file, so callers get an instance in
 * every case.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using TORLATIX.Core.Logs;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    class SettingsHelper
    {
        public static void SaveSettings(string settingsFilePath, object settings)
        {
            //Make sure the directory exists, otherwise when running a C# portable app from a read only drive (i.e a USB key)
            //the settings directory is not available and an error is throw
            Directory.CreateDirectory(Directory.GetParent(settingsFilePath).FullName);

            byte[] buffer;
            // FileMode.Create truncates an existing file before serializing, so a failed save
            // leaves it empty or partly written.
            using (FileStream stream = new FileStream(settingsFilePath, FileMode.Create))
            {
                var soapFormatter = new SoapFormatter();
                try
                {
                    soapFormatter.Serialize(stream, settings);
                }
                catch (SerializationException exc)
                {
                    Logger.Get<SettingsHelper>(VXComponent.ThreeDVX).Exception(exc, "Failed to serialize settings");
                    // Rethrown after logging; other exceptions, such as IO errors, propagate
                    // unlogged.
                    throw;
                }

                stream.Seek(0, SeekOrigin.Begin);
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, (int)stream.Length);
            }
        }

        /// <summary>
        /// The new() constraint supplies the default instance returned on every fallback path.
        /// </summary>
        public static T LoadSettings<T>(string settingsFilePath) where T : SettingsBase, new()
        {
            var fileInfo = new FileInfo(settingsFilePath);
            if (!fileInfo.Exists || fileInfo.Length == 0)
                return new T();//return default settings

            var formatter = new SoapFormatter();

            try
            {
                using (var stream = new FileStream(settingsFilePath, FileMode.Open, FileAccess.Read))
                {
                    // A file holding another type makes the cast throw, which the catch below
                    // turns into defaults.
                    return (T)formatter.Deserialize(stream);
                }
            }
            catch (Exception exc)
            {
                Logger.Get<SettingsHelper>(VXComponent.ThreeDVX).Exception(exc, "Failed to deserialize.");
                return new T();
            }
        }
    }
}
