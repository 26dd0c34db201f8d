using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.Data;

namespace TORLATIX.ServiceHost
{
	/// <summary>
	/// Export parameters for convert job
	/// </summary>
	[Serializable()]
	public class CityworksExportParams : BaseJobParams
	{
		/// <summary>
		/// Parameter serialization identifier
		/// </summary>
		public static string ParamTypeText = "Type_CityworksExportParams";

		/// <summary>
		/// Deserialize cuts the payload off right after the last occurrence of this closing tag...
		/// actually the first occurrence, so the XML root element name must stay
		/// CityworksExportParams.
		/// </summary>
		private static string XmlEndTag = "</CityworksExportParams>";

		/// <summary>
		/// Constructor
		/// </summary>
		public CityworksExportParams()
		{
			// Both sources default to SQLite without authentication, so a fresh instance is usable
			// before SetParams is called.
			SrcUserInfo = new ServiceConnectionInfo { DatabaseType = DatabaseType.SQLite, Authentication = AuthenticationType.None };
			SrcMetaInfo = new ServiceConnectionInfo { DatabaseType = DatabaseType.SQLite, Authentication = AuthenticationType.None };
		}

		/// <summary>
		/// The Cityworks server URL for the export service.
		/// </summary>
		public string ServerUrl { get; set; }

		/// <summary>
		/// The Cityworks server login.
		/// </summary>
		public string Login { get; set; }

		/// <summary>
		/// The Cityworks server password.
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// The entity type.
		/// </summary>
		public string EntityType { get; set; } = "SGMAIN";

		/// <summary>
		/// The work order template.
		/// </summary>
		public string WorkOrderTemplate { get; set; } = "1434";

		/// <summary>
		/// The path to media files.
		/// </summary>
		public string PathToMedia { get; set; }
		
		/// <summary>
		/// The source user data connection info of file export.
		/// </summary>
		public ServiceConnectionInfo SrcUserInfo { get; set; }

		/// <summary>
		/// The source meta data connection info of file export.
		/// </summary>
		public ServiceConnectionInfo SrcMetaInfo { get; set; }

		/// <summary>
		/// Sets the file export source parameters.
		/// </summary>
		/// <param name="dbType">The database type as string.</param>
		/// <param name="serverOrPath">The server name or file path as string.</param>
		/// <param name="service">The service to source database.</param>
		/// <param name="database">The name of the source database.</param>
		/// <param name="authentication">The authentication type as string.</param>
		/// <param name="userName">The user name to access the source database.</param>
		/// <param name="password">The password to access the source database.</param>
		/// <param name="info">The file export service connection info to set.</param>
		public static void SetParams(string dbType, string serverOrPath, string service, string database, string authentication, string userName, string password, ServiceConnectionInfo info)
		{
			// An unrecognised type name leaves the existing DatabaseType unchanged.
			switch (dbType.Trim().ToUpper())
			{
				case "MSSQL": info.DatabaseType = DatabaseType.MSSQL; break;
				case "ORACLE": info.DatabaseType = DatabaseType.Oracle; break;
				case "SQLCE": info.DatabaseType = DatabaseType.SQLCE; break;
				case "SQLITE": info.DatabaseType = DatabaseType.SQLite; break;
			}
			// A value starting with ';' means the field is unset and clears it to null; every
			// string argument must be non-null or Trim throws.
			if (!serverOrPath.Trim().StartsWith(";")) info.ServerOrPath = serverOrPath.Trim();
			else info.ServerOrPath = null;
			if (!service.Trim().StartsWith(";")) info.Service = service.Trim();
			else info.Service = null;
			if (!database.Trim().StartsWith(";")) info.DatabaseName = database.Trim();
			else info.DatabaseName = null;
			// Codes outside 1..4 leave the current authentication unchanged.
			switch (CoreLib.ToInt(authentication))
			{
				case 1: info.Authentication = AuthenticationType.Windows; break;
				case 2: info.Authentication = AuthenticationType.Database; break;
				case 3: info.Authentication = AuthenticationType.System; break;
				case 4: info.Authentication = AuthenticationType.None; break;
			}
			if (!userName.Trim().StartsWith(";")) info.UserName = userName.Trim();
			else info.UserName = null;
			// Unlike the other fields, the password arrives encrypted and is decrypted before
			// storing.
			if (!password.Trim().StartsWith(";")) info.Password = Core.Core.CryptoLib.DecryptString(password.Trim());
			else info.Password = null;
		}

		/// <summary>
		/// Serializes the export parameters.
		/// </summary>
		/// <param name="exportParams">The export parameters to serialize.</param>
		/// <returns>The serialized parameters.</returns>
		public static string Serialize(CityworksExportParams exportParams)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(CityworksExportParams));
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(ParamTypeText);
			// A shallow copy is serialized so the caller's object keeps its plain password while
			// the XML carries the encoded one.
			CityworksExportParams copy = (CityworksExportParams)exportParams.MemberwiseClone();
			copy.Password = BaseConfig.Encode(exportParams.Password, true);
			using (TextWriter writer = new StringWriter(sb))
			{
				serializer.Serialize(writer, copy);
			}
			sb.AppendLine(ParamTypeText);
			return sb.ToString();
		}

		/// <summary>
		/// Deserializes the export parameters.
		/// </summary>
		/// <param name="data">The serialized parameters.</param>
		/// <returns>The export parameters.</returns>
		public static CityworksExportParams Deserialize(string data)
		{
			CityworksExportParams exportParams = null;
			XmlSerializer serializer = new XmlSerializer(typeof(CityworksExportParams));
			int endIndex = data.IndexOf(XmlEndTag);
			// Input without the closing tag yields fresh defaults instead of an exception.
			if (endIndex == -1) return new CityworksExportParams();
			// Skips the identifier line written by Serialize plus a two-character line break, so
			// the data must start with ParamTypeText followed by CR LF.
			int startIndex = ParamTypeText.Length + 2;
			// The trailing identifier line after the closing tag is dropped before handing the
			// text to the XmlSerializer.
			using (StringReader reader = new StringReader(data.Substring(startIndex, endIndex + XmlEndTag.Length - startIndex)))
			{
				exportParams = (CityworksExportParams)serializer.Deserialize(reader);
				// Reverses the encoding applied in Serialize, so a round trip returns the original
				// password.
				exportParams.Password = BaseConfig.Decode(exportParams.Password, true);
			}
			return exportParams;
		}
	}
}
