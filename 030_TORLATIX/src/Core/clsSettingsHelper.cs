using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.Core
{
	/// <summary>
	/// Settings save and restore.
	/// </summary>
	public class clsSettingsHelper
	{
		/// <summary>
		/// Save a class with all settings to an XML file.
		/// </summary>
		/// <typeparam name="T">Settins class.</typeparam>
		/// <param name="settings">Settings class or list.</param>
		/// <param name="fileName">XML settings file.</param>
		public static void SaveSettings<T>(T settings, string fileName)
		{
			var doc = new XmlDocument();
			var serializer = new XmlSerializer(settings.GetType());

			using (MemoryStream reader = new MemoryStream())
			{
				try
				{
					// Serialized into memory first so a failing serialization never touches the
					// existing file.
					serializer.Serialize(reader, settings);
					reader.Position = 0;

					doc.Load(reader);
					// Any error in serializing or saving is logged; callers, e.g. a closing form, go on.
					doc.Save(fileName);
				}
				catch (System.Exception ex) { clsLogging.WriteException(clsCore.enmClassTypes.System, "clsSettingsHelper", "SaveSettings", fileName, ex); }
				reader.Close();
			}
		}

		/// <summary>
		/// Restore the class from an XML file.
		/// </summary>
		/// <typeparam name="T">Settings class.</typeparam>
		/// <param name="fileName">Full path of XML settings file.</param>
		/// <returns>Settings class or list.</returns>
		public static T RestoreSettings<T>(string fileName) where T : class
		{
			// Missing path or file gives null, which callers treat as no saved settings.
			if (TORLATIX.Core.clsStr.IsNullOrWhiteSpace(fileName) || !File.Exists(fileName)) {
				return null;
			}

			T settings = default;

			// https://docs.microsoft.com/en-us/dotnet/standard/serialization/how-to-modify-an-xml-file-without-deserializing
			// first load file with XMLDocument and ensure all formertely old namespaces are private - if this was not done, deseralisze wont work !
			// https://stackoverflow.com/questions/3810132/c-sharp-xmldocument-is-null-with-namespace-prefixes

			try
			{
				var doc = new XmlDocument();
				// Loaded through XmlDocument first and re-read from its text, so the deserializer
				// sees the document as XmlDocument writes it out.
				doc.Load(fileName);

				using (var stringReader = new StringReader(doc.OuterXml))
				{
					var serializer = new XmlSerializer(typeof(T));

					using (var reader = new XmlTextReader(stringReader))
					{
						// No resolver, so DTDs or external references in the file are not fetched.
						reader.XmlResolver = null;

						settings = (T)serializer.Deserialize(reader);
						reader.Close();  // safty first
					}
					stringReader.Close();
				}
			}
			catch { /* Ignore error */}
			// Null when loading or deserializing failed, since errors are swallowed above.
			return settings;
			 
		}
	}
}
