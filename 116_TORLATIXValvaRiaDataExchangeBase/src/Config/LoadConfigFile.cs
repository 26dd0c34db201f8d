/*
 * Reads the DataExchange XML configuration named by ConfigInfo.ConfigPath and ConfigFile and fills
 * ConfigInfo from it. The file is read twice: once into a DataSet, whose inferred Norm table and
 * child tables linked by Norm_Id are flattened into one DataTable per topic (templates, media
 * folders, types, file combinations, catalogs, namespaces), each row tagged with the norm's name;
 * and once as an XmlDocument for single default values read by XPath. Any exception ends the
 * remaining steps and is reported in ConfigInfo.ErrorMessage instead of being thrown, so callers
 * must check that field.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;

using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.Core;


namespace TORLATIX.ValvaRia.DataExchange.Base.Config
{
	/// <summary>
	/// This class is used to load the configuration file
	/// </summary>
	public class LoadConfigFile
	{
		/// <summary>
		/// Scope passed to Translation.Txt so the error text can be looked up per class.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.config.LoadConfigFile";

		/// <summary>
		/// This function load the config file of the DataExchange
		/// </summary>
		/// <param name="configInfo">This structure is set with the info config</param>
		public void LoadFromDataExchangeConfigFile(ConfigInfo configInfo)
		{
			string ConfigXmlFile = Path.Combine(configInfo.ConfigPath, configInfo.ConfigFile);
			try
			{
				DataSet configDs = new DataSet();
				// ReadXml infers the schema from the file; nested elements become separate tables
				// that carry the parent's id in a generated Norm_Id column, which every helper
				// below filters on.
				configDs.ReadXml(ConfigXmlFile);

				// is setting configuration
				getDataSetOfTheTransformationTemplates(configInfo, configDs);

				// The steps run in this order inside one try; if one throws, the later ones never
				// run and ConfigInfo keeps only what was already set.
				getsTheOtherRequiredInformationFromTheConfigFile(configInfo, ConfigXmlFile);

				getMediaFilesFolder(configInfo, configDs);

				// read standards
				getStandardType(configInfo, configDs);
				getFileCombination(configInfo, configDs);
				getCatalogInformation(configInfo, configDs);
				getStandardXmlNamespace(configInfo, configDs);
			}
			catch (Exception xmlEx)
			{
				// The message embeds the full exception text, stack trace included, after a line
				// break.
				configInfo.ErrorMessage = Translation.Txt(CLASS_NAME, "DataExConfigProblem", "There is a problem with the Conifguration File.{0}{1}", new object[] { Environment.NewLine, xmlEx.ToString() });
			}
		}

		#region getMediaFilesFolder
		/// <summary>
		/// Builds a Standard/Type/folder table from the optional DefaultVideoFileFolder and
		/// DefaultPhotoFileFolder tables, typed "Video" and "Picture"; a norm with neither
		/// contributes no rows, but a missing Norm table throws.
		/// </summary>
		private void getMediaFilesFolder(ConfigInfo configInfo, DataSet configDataSet)
		{
			DataTable mediaFiles = new DataTable("MediaFiles");
			string[] columns = { "Standard", "Type", "folder" };
			foreach (string column in columns)
			{
				mediaFiles.Columns.Add(column, typeof(System.String));
			}

			//foreach norm
			foreach (DataRow arrow in configDataSet.Tables["Norm"].Rows)
			{
				// Reads id and name by position, assuming the first column holds the value child
				// rows carry in Norm_Id and the second the norm name.
				string normId = arrow[0].ToString();
				string normName = arrow[1].ToString();
				// Either media table may be absent from the file; the null checks skip that kind
				// rather than throw.
				if (configDataSet.Tables["DefaultVideoFileFolder"] != null)
				foreach (DataRow videoF in configDataSet.Tables["DefaultVideoFileFolder"].Select("Norm_Id='" + normId + "'"))
				{
					DataRow mediaFileRow = mediaFiles.NewRow();
					mediaFileRow["Standard"] = normName.Trim();
					mediaFileRow["Type"] = "Video";
					mediaFileRow["folder"] = videoF["folder"].ToString();
					mediaFiles.Rows.Add(mediaFileRow);
				}
				if (configDataSet.Tables["DefaultPhotoFileFolder"] != null)
				foreach (DataRow photoF in configDataSet.Tables["DefaultPhotoFileFolder"].Select("Norm_Id='" + normId + "'"))
				{
					DataRow mediaFileRow = mediaFiles.NewRow();
					mediaFileRow["Standard"] = normName.Trim();
					mediaFileRow["Type"] = "Picture";
					mediaFileRow["folder"] = photoF["folder"].ToString();
					mediaFiles.Rows.Add(mediaFileRow);
				}
			}
			configInfo.MediaFiles = mediaFiles;
		}
		#endregion

		#region GetCatalogInformationr
		/// <summary>
		/// Copies each Catalog row of every norm into a flat table keyed by the trimmed norm name;
		/// unlike the media tables, a missing Catalog table is not checked and throws, which the
		/// caller turns into ErrorMessage.
		/// </summary>
		private static void getCatalogInformation(ConfigInfo configInfo, DataSet configDataSet)
		{
			DataTable catalogs = new DataTable("Catalogs");
			string[] columns = { "Standard", "codesystem", "customType", "country", "baseType", "key", "sec", "lat", "nod", "default" };
			foreach (string column in columns)
			{
				catalogs.Columns.Add(column, typeof(System.String));
			}

			//foreach norm
			foreach (DataRow arrow in configDataSet.Tables["Norm"].Rows)
			{
				string normId = arrow[0].ToString();
				string normName = arrow[1].ToString();
				foreach (DataRow normCatalog in configDataSet.Tables["Catalog"].Select("Norm_Id='" + normId + "'"))
				{
					DataRow catalogRow = catalogs.NewRow();
					catalogRow["Standard"] = normName.Trim();
					// Only codesystem and the norm name are trimmed; the other catalog values are
					// copied as written.
					catalogRow["codesystem"] = normCatalog["codesystem"].ToString().Trim();
					catalogRow["customType"] = normCatalog["customType"].ToString();
					catalogRow["country"] = normCatalog["country"].ToString();
					catalogRow["baseType"] = normCatalog["baseType"].ToString();
					catalogRow["key"] = normCatalog["key"].ToString();
					catalogRow["sec"] = normCatalog["sec"].ToString();
					catalogRow["lat"] = normCatalog["lat"].ToString();
					catalogRow["nod"] = normCatalog["nod"].ToString();
					catalogRow["default"] = normCatalog["default"].ToString();
					catalogs.Rows.Add(catalogRow);
				}
			}
			configInfo.Catalogs = catalogs;
		}
		#endregion

		#region GetStandardXmlNamespace
		/// <summary>
		/// Same flattening for Namespace rows: tag, url, code, system and releaseTag per norm; the
		/// Namespace table must exist in the file.
		/// </summary>
		private static void getStandardXmlNamespace(ConfigInfo configInfo, DataSet configDataSet)
		{
			DataTable namespaces = new DataTable("Namespaces");
			string[] columns = { "Standard", "tag", "url", "code", "system", "releaseTag" };
			foreach (string column in columns)
			{
				namespaces.Columns.Add(column, typeof(System.String));
			}

			//foreach norm
			foreach (DataRow arrow in configDataSet.Tables["Norm"].Rows)
			{
				string normId = arrow[0].ToString();
				string normName = arrow[1].ToString();
				foreach (DataRow norm_namespace in configDataSet.Tables["Namespace"].Select("Norm_Id='" + normId + "'"))
				{
					DataRow namespaceRow = namespaces.NewRow();
					namespaceRow["Standard"] = normName.Trim();
					namespaceRow["tag"] = norm_namespace["tag"].ToString();
					namespaceRow["url"] = norm_namespace["url"].ToString();
					namespaceRow["code"] = norm_namespace["code"].ToString();
					namespaceRow["system"] = norm_namespace["system"].ToString();
					namespaceRow["releaseTag"] = norm_namespace["releaseTag"].ToString();
					namespaces.Rows.Add(namespaceRow);
				}
			}
			configInfo.Namespaces = namespaces;
		}
		#endregion

		#region getsTheOtherRequiredInformationFromTheConfigFile
		/// <summary>
		/// Loads the file again as an XmlDocument for single values under
		/// DataExchange/ImportTemplate and DataExchange/DefaultValues, and sets up the temporary
		/// working folder.
		/// </summary>
		private static void getsTheOtherRequiredInformationFromTheConfigFile(ConfigInfo configInfo, string configXmlFile)
		{
			XmlDocument config = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched
			// while loading.
			config.XmlResolver = null;
			config.Load(configXmlFile);

			// Creates the ValvaRia folder under the user's temp path if missing; TempPath keeps a
			// trailing backslash so callers can append file names directly.
			Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ValvaRia"));
			configInfo.TempPath = Path.Combine("" + Path.GetTempPath(), "ValvaRia\\");

			// Each value is optional: a missing node leaves the existing ConfigInfo value
			// untouched; schema files are resolved under the xsd subfolder of ConfigPath.
			XmlNode node = config.SelectSingleNode("DataExchange/ImportTemplate/UserSchema/text()");
			if (node != null)
				configInfo.ImportSchemaFile = configInfo.ConfigPath + "\\xsd\\" + node.Value;

			node = config.SelectSingleNode("DataExchange/ImportTemplate/MetaSchema/text()");
			if (node != null)
				configInfo.ImportMetaSchema = configInfo.ConfigPath + "\\xsd\\" + node.Value;


			// A non-numeric frames value makes Convert.ToInt32 throw, which aborts the rest of
			// this method and the later steps in the caller.
			node = config.SelectSingleNode("DataExchange/DefaultValues/frames/text()");
			if (node != null)
				configInfo.DefaultFrameRate = Convert.ToInt32(node.Value);

			node = config.SelectSingleNode("DataExchange/DefaultValues/defaultAccessConnection/text()");
			if (node != null)
				configInfo.DefaultAccessConnection = node.Value;

			node = config.SelectSingleNode("DataExchange/DefaultValues/defaultMetaDatabaseExtension/text()");
			if (node != null)
				configInfo.DefaultMetaDatabaseExtension = node.Value;

			// The element names spelled "defaul..." must match the configuration file exactly,
			// since XPath matching is case- and spelling-sensitive.
			node = config.SelectSingleNode("DataExchange/DefaultValues/defaulProjectStatus/text()");
			if (node != null)
				configInfo.DefaultProjectStatus = node.Value;

			node = config.SelectSingleNode("DataExchange/DefaultValues/defaulProjectUsage/text()");
			if (node != null)
				configInfo.DefaultProjectUsage = node.Value;

			node = config.SelectSingleNode("DataExchange/DefaultValues/defaultValvaRiaVxTemplate/text()");
			if (node != null)
				configInfo.DefaultValvaRiaVxTemplate = node.Value;

			node = config.SelectSingleNode("DataExchange/DefaultValues/defaulProjectType/text()");
			if (node != null)
				configInfo.DefaultProjectType = node.Value;

			node = config.SelectSingleNode("DataExchange/DefaultValues/defaulProjectOwner/text()");
			if (node != null)
				configInfo.DefaultProjectOwner = node.Value;

			node = config.SelectSingleNode("DataExchange/DefaultValues/defaulProjectCountry/text()");
			if (node != null)
				configInfo.DefaultProjectCountry = node.Value;

			node = config.SelectSingleNode("DataExchange/DefaultValues/defaulProjectLanguage/text()");
			if (node != null)
				configInfo.DefaultProjectLanguage = node.Value;
		}
		#endregion


		#region getDataSetOfTheTransformationTemplates

		/// <summary>
		/// This function gets the transformation templates for the exchange from the DataSet of the config file
		/// </summary>
		private void getDataSetOfTheTransformationTemplates(ConfigInfo configInfo, DataSet configDataSet)
		{
			// Produces one row per Template element, copying the norm's name, dataRepository,
			// normIdentifier and default flag onto each; a norm without templates adds nothing.
			DataTable templates = new DataTable("Templates");
			string[] columns = { "Name", "Repository", "Type", "Identifier", "Schema", "idTransImport", "userTransImport", "metaTransImport", "default" };
			foreach (string column in columns)
			{
				templates.Columns.Add(column, typeof(System.String));
			}

			//foreach norm
			foreach (DataRow arrow in configDataSet.Tables["Norm"].Rows)
			{
				string normId = arrow[0].ToString();
				// Unlike the other helpers, these columns are read by name; if the file lacks any
				// of these attributes the column does not exist and the indexer throws.
				string normName = arrow["name"].ToString();
				string normDataRepository = arrow["dataRepository"].ToString();
				string normIdentifier = arrow["normIdentifier"].ToString();
				string normDefault = arrow["default"].ToString();

				foreach (DataRow template in configDataSet.Tables["Template"].Select("Norm_Id='" + normId + "'"))
				{
					DataRow newTemplateRow = templates.NewRow();
					newTemplateRow["Name"] = normName;
					newTemplateRow["Repository"] = normDataRepository;
					newTemplateRow["Type"] = template["type"].ToString().Trim();
					newTemplateRow["Identifier"] = normIdentifier;
					newTemplateRow["Schema"] = template["Schema"].ToString();
					newTemplateRow["idTransImport"] = template["idTransImport"].ToString();
					newTemplateRow["userTransImport"] = template["userTransImport"].ToString();
					newTemplateRow["metaTransImport"] = template["metaTransImport"].ToString();
					newTemplateRow["default"] = normDefault;
					templates.Rows.Add(newTemplateRow);
				}
			}
			configInfo.Templates = templates;
		}
		#endregion

		#region getStandardType
		/// <summary>
		/// Produces one row per Type element with the norm's MultipleFileStandard and
		/// ExportScanExData values repeated on each row; index, extension, filename, schemaFile and
		/// pattern come from the Type element itself.
		/// </summary>
		private static void getStandardType(ConfigInfo configInfo, DataSet configDataSet)
		{
			DataTable types = new DataTable("Types");
			string[] columns = { "Standard", "MultipleFiles", "default", "changeable", "Index", "Extension", "Filename", "SchemaFile", "Pattern", "ExportScanExData" };
			foreach (string column in columns)
			{
				types.Columns.Add(column, typeof(System.String));
			}


			//foreach norm
			foreach (DataRow arrow in configDataSet.Tables["Norm"].Rows)
			{
				string normId = arrow[0].ToString();
				string normName = arrow["name"].ToString();
				string normMultipleFileStandard = arrow["MultipleFileStandard"].ToString();
				// exportScanExData is optional in the file; when no norm has it the inferred
				// column is missing, so an empty string is used instead of indexing.
				string normExportScanExData = arrow.Table.Columns.Contains("exportScanExData") ? arrow["exportScanExData"].ToString() : string.Empty;
				foreach (DataRow configNormType in configDataSet.Tables["Type"].Select("Norm_Id='" + normId + "'"))
				{
					DataRow typeRow = types.NewRow();
					typeRow["Standard"] = normName.Trim();
					typeRow["MultipleFiles"] = normMultipleFileStandard;
					typeRow["default"] = configNormType["default"].ToString();
					typeRow["changeable"] = configNormType["changeable"].ToString();
					typeRow["Index"] = configNormType["index"].ToString();
					typeRow["Extension"] = configNormType["extension"].ToString();
					typeRow["Filename"] = configNormType["filename"].ToString();
					typeRow["SchemaFile"] = configNormType["schemaFile"].ToString();
					typeRow["Pattern"] = configNormType["pattern"].ToString();
					typeRow["ExportScanExData"] = normExportScanExData;
					types.Rows.Add(typeRow);
				}
			}
			configInfo.TypeTable = types;
		}
		#endregion

		#region getFileCombination
		/// <summary>
		/// Flattens FileCombination rows into Standard/Type/Trunk/Misc per norm; the source table's
		/// type, trunk and misc columns must exist.
		/// </summary>
		private static void getFileCombination(ConfigInfo configInfo, DataSet configDataSet)
		{
			DataTable fileCombination = new DataTable("FileCombination");
			string[] columns = { "Standard", "Type", "Trunk", "Misc" };
			foreach (string column in columns)
			{
				// Columns.Add with only a name defaults to string, matching the typed columns of
				// the other tables.
				fileCombination.Columns.Add(column);
			}

			//foreach norm
			foreach (DataRow arrow in configDataSet.Tables["Norm"].Rows)
			{
				string normId = arrow[0].ToString();
				string normName = arrow["name"].ToString();
				foreach (DataRow configNormFileCombo in configDataSet.Tables["FileCombination"].Select("Norm_Id='" + normId + "'"))
				{
					DataRow fileComboRow = fileCombination.NewRow();
					fileComboRow["Standard"] = normName.Trim();
					fileComboRow["Type"] = configNormFileCombo["type"].ToString();
					fileComboRow["Trunk"] = configNormFileCombo["trunk"].ToString();
					fileComboRow["Misc"] = configNormFileCombo["misc"].ToString();
					fileCombination.Rows.Add(fileComboRow);
				}
			}
			configInfo.FileCombination = fileCombination;
		}
		#endregion
	}
}
