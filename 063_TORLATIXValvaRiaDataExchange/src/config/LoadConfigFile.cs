/*
 * Reads one XML config file into the ConfigInfo it is given, first as a DataSet and then again as
 * an XmlDocument. LoadFromDataExchangeConfigFile is the only public entry, and it runs the steps
 * in a fixed order. Each table step walks the ProjectTypes rows. For each one it selects the rows
 * with that ProjectType from a source table and copies them as strings into a new flat table, with
 * the project type's name in place of its id. The scalar step reads single elements under
 * CdTransImportInfo. Any exception inside the try stops the remaining steps, but fields already
 * assigned stay set.
 */
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Model;
using System.Data;
using System.IO;
using System.Xml;

namespace TORLATIX.ValvaRia.DataExchange.config
{
    public class LoadConfigFile
    {
        public void LoadFromDataExchangeConfigFile(ConfigInfo configInfo)
        {
            // The path is built outside the try, so an exception from Path.Combine (for example a
            // null ConfigPath) reaches the caller instead of becoming ErrorMessage.
            string confingXmlFile = Path.Combine(configInfo.ConfigPath, configInfo.ConfigFile);
            try
            {
                //Load the template Set Data from the config file xml.
                DataSet configDataSet = new DataSet();
                // ReadXml infers the tables from the element structure, so names such as
                // ProjectTypes, Templates and StdTypes must appear as elements for the later
                // Tables[...] lookups to find them.
                configDataSet.ReadXml(confingXmlFile);
                // If a source table is absent, Tables[...] yields null and the Rows access throws,
                // which skips every step after this one.
                GetDataSetOfTheTransformationTemplates(configInfo, configDataSet);

                //Gets the other required information form the config file.
                GetsTheOtherRequiredInformationFromTheConfigFile(configInfo, confingXmlFile);

                //Gets the information form the Media/MediaType.
                GetMediaFilesFolder(configInfo, configDataSet);

                //Gets the information form the Std/StdType.
                GetStandardType(configInfo, configDataSet);

                //Gets the information form the StdPipeFileCmb.
                GetFileCombination(configInfo, configDataSet);

                //Gets the information form the Catalog/Tabls.
                GetCatalogInformation(configInfo, configDataSet);

                //Gets the information form the namespaces table.
                GetStandardXmlNamespace(configInfo, configDataSet);
            }
            catch (Exception ex)
            {
                // The method returns nothing and rethrows nothing, so callers learn of a failure
                // only by checking ErrorMessage, which holds the full exception text after a line
                // break.
                configInfo.ErrorMessage = Translation.Txt("TORLATIX.ValvaRia.DataExchange.config.LoadConfigFile",
                    "config failure",
                    "Failed to read config.{0}" +
                    "{1}", new object[] { Environment.NewLine, ex.ToString() });
            }
        }

        /// <summary>
        /// Gets the information form the Media/MediaType.
        /// </summary>
        private void GetMediaFilesFolder(ConfigInfo configInfo, DataSet configDataSet)
        {
            // Media picture and video rows for every project type are merged into one table, told
            // apart by the Type column.
            DataTable typeTable = new DataTable("reMediaFilesFolderType");
            string[] colNames = { "ProjectType", "Type", "Files" };
            foreach (string colName in colNames)
                typeTable.Columns.Add(colName, typeof(string));
            foreach (DataRow projectTypeRow in configDataSet.Tables["ProjectTypes"].Rows)
            {
                // The id and the display name are read by position (columns 0 and 1), so they
                // depend on the column order inferred from the ProjectTypes element.
                string projectTypeId = projectTypeRow[0].ToString();
                string projectTypeName = projectTypeRow[1].ToString();
                //1 image
                DataRow[] rows = configDataSet.Tables["MediaPictureTypes"].Select("ProjectType = " + projectTypeId + "");
                foreach (DataRow row in rows)
                {
                    // Example: project type 3 named " Sewer " with two picture rows and one video
                    // row yields three rows, each with ProjectType "Sewer".
                    DataRow dataRow = typeTable.NewRow();
                    dataRow["ProjectType"] = projectTypeName.Trim();
                    // The label is a fixed literal; only Files is copied from the source row.
                    dataRow["Type"] = "Image"; 
                    dataRow["Files"] = row["Files"].ToString();
                    typeTable.Rows.Add(dataRow);

                }
                //2 video
                DataRow[] rows1 = configDataSet.Tables["MediaVideoTypes"].Select("ProjectType = " + projectTypeId + "");
                foreach (DataRow row in rows1)
                {
                    DataRow dataRow = typeTable.NewRow();
                    dataRow["ProjectType"] = projectTypeName.Trim();
                    dataRow["Type"] = "Video"; 
                    dataRow["Files"] = row["Files"].ToString();
                    typeTable.Rows.Add(dataRow);

                }
            }
            // Assigning replaces any MediaFiles table that was already on configInfo.
            configInfo.MediaFiles = typeTable;
        }

        /// <summary>
        /// Gets the information form the catalog tables.
        /// </summary>
        private static void GetCatalogInformation(ConfigInfo configInfo, DataSet configDataSet)
        {
            DataTable catalogTable = new DataTable("Catalog");
            // All columns are strings, even flag-like ones such as bJoin and bTotal, because each
            // value is copied through ToString.
            string[] colNames = { "ProjectType", "Name", "Abr", "Code", "DefaultShow", "Inherit", "bJoin", "JoinSource", "Calc", "bTotal" };
            foreach (string colName in colNames)
                catalogTable.Columns.Add(colName, typeof(string));
            foreach (DataRow projectTypeRow in configDataSet.Tables["ProjectTypes"].Rows)
            {
                string projectTypeId = projectTypeRow[0].ToString();
                string projectTypeName = projectTypeRow[1].ToString();
                // Project types with no matching Catalog rows add nothing; they are not marked in
                // the result.
                DataRow[] rows = configDataSet.Tables["Catalog"].Select("ProjectType = " + projectTypeId + "");
                foreach (DataRow row in rows)
                {
                    DataRow dataRow = catalogTable.NewRow();
                    dataRow["ProjectType"] = projectTypeName.Trim();
                    // Only Name and the project type name are trimmed here; the other fields keep
                    // any surrounding whitespace from the XML.
                    dataRow["Name"] = row["Name"].ToString().Trim();
                    dataRow["Abr"] = row["Abr"].ToString();
                    dataRow["Code"] = row["Code"].ToString();
                    dataRow["DefaultShow"] = row["DefaultShow"].ToString();
                    dataRow["Inherit"] = row["Inherit"].ToString();
                    dataRow["bJoin"] = row["bJoin"].ToString();
                    dataRow["JoinSource"] = row["JoinSource"].ToString();
                    dataRow["Calc"] = row["Calc"].ToString();
                    dataRow["bTotal"] = row["bTotal"].ToString();
                    catalogTable.Rows.Add(dataRow);
                }
            }
            // Rows are grouped by ProjectTypes order rather than by their order in the source
            // Catalog table.
            configInfo.Catalogs = catalogTable;
        }

        /// <summary>
        /// Gets the information form the namespaces table.
        /// </summary>
        private static void GetStandardXmlNamespace(ConfigInfo configInfo, DataSet configDataSet)
        {
            // The standard XML namespace entries are flattened per project type in the same way as
            // the catalog entries.
            DataTable standardXmlNamespace = new DataTable("StdXmlNamespace");
            string[] colNames = { "ProjectType", "Alias", "Namespace", "Schema", "Prefix", "AliasPath" };
            foreach (string colName in colNames)
                standardXmlNamespace.Columns.Add(colName, typeof(string));
            foreach (DataRow projectTypeRow in configDataSet.Tables["ProjectTypes"].Rows)
            {
                string projectTypeId = projectTypeRow[0].ToString();
                string projectTypeName = projectTypeRow[1].ToString();
                // The source table is StdNamespaces, while the output table is named
                // StdXmlNamespace.
                DataRow[] rows = configDataSet.Tables["StdNamespaces"].Select("ProjectType = " + projectTypeId + "");
                foreach (DataRow row in rows)
                {
                    DataRow dataRow = standardXmlNamespace.NewRow();
                    dataRow["ProjectType"] = projectTypeName.Trim();
                    dataRow["Alias"] = row["Alias"].ToString();
                    dataRow["Namespace"] = row["Namespace"].ToString();
                    dataRow["Schema"] = row["Schema"].ToString();
                    dataRow["Prefix"] = row["Prefix"].ToString();
                    dataRow["AliasPath"] = row["AliasPath"].ToString();
                    standardXmlNamespace.Rows.Add(dataRow);
                }
            }
            // Assigning replaces any Namespaces table that was already on configInfo.
            configInfo.Namespaces = standardXmlNamespace;
        }

        /// <summary>
        /// Gets the Other required information form the config file.
        /// </summary>
        private static void GetsTheOtherRequiredInformationFromTheConfigFile(ConfigInfo configInfo,
                                                                             string configXmlFile)
        {
            // The file is parsed a second time, as an XmlDocument, so that single elements under
            // the CdTransImportInfo root can be read by XPath.
            XmlDocument document = new XmlDocument();
            document.Load(configXmlFile);

            // CreateDirectory does nothing if the folder already exists, so repeated loads reuse
            // the same Tmp folder under the system temp path.
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Tmp"));
            configInfo.TempPath = Path.Combine(Path.GetTempPath(), "Tmp");

            //get imports schema file
            XmlNode node = document.SelectSingleNode("CdTransImportInfo/ExportSchemaFile");
            // The element ExportSchemaFile feeds ImportSchemaFile. Its text is joined to
            // ConfigPath with a literal backslash, so it is always taken as relative to the config
            // folder.
            if (node != null) configInfo.ImportSchemaFile = configInfo.ConfigPath + "\\" + node.InnerText;
            //get import meta file
            node = document.SelectSingleNode("CdTransImportInfo/ExportMetaSchema");
            // The element ExportMetaSchema feeds ImportMetaSchema, joined to ConfigPath in the
            // same way.
            if (node != null) configInfo.ImportMetaSchema = configInfo.ConfigPath + "\\" + node.InnerText;

            //get DefaultFrameRate
            XmlNode frameRate = document.SelectSingleNode("CdTransImportInfo/DefaultFrameRate");
            // Convert.ToInt32 throws a FormatException on text such as "25.0" or an empty element.
            // That ends this method, so later defaults stay unset, and the outer catch skips every
            // remaining table step.
            if (frameRate != null) configInfo.DefaultFrameRate = Convert.ToInt32(frameRate.InnerText);

            //get connection string
            XmlNode defAccessConnection = document.SelectSingleNode("CdTransImportInfo/DefAccessConnectionString");
            // As with each element read here, a missing element leaves the property at whatever
            // value configInfo already had.
            if (defAccessConnection != null) configInfo.DefaultAccessConnection = defAccessConnection.InnerText;

            //get DefaultMetaDatabaseExtension
            XmlNode defaultMetaDatabaseExtension = document.SelectSingleNode("CdTransImportInfo/DefaultMetaDataBaseExt");
            if (defaultMetaDatabaseExtension != null)
                configInfo.DefaultMetaDatabaseExtension = defaultMetaDatabaseExtension.InnerText;

            //get DefaultProjectStatus
            XmlNode defaultProjectStatus = document.SelectSingleNode("CdTransImportInfo/DefaultProjectStatus");
            // DefaultProjectStatus is copied as raw text with no trimming or validation.
            if (defaultProjectStatus != null) configInfo.DefaultProjectStatus = defaultProjectStatus.InnerText;

            //get DefaultType
            XmlNode defaultProjectUsage = document.SelectSingleNode("CdTransImportInfo/DefaultProjectUsage");
            // The element DefaultProjectUsage is read into DefaultProjectUsage.
            if (defaultProjectUsage != null) configInfo.DefaultProjectUsage = defaultProjectUsage.InnerText;

            //get DefaultValvaRiaVxTemplate
            XmlNode defaultValvaRiaVxTemplate = document.SelectSingleNode("CdTransImportInfo/DefaultValvaRiaVxTemplate");
            if (defaultValvaRiaVxTemplate != null) configInfo.DefaultValvaRiaVxTemplate = defaultValvaRiaVxTemplate.InnerText;

            //get DefaultProjectType
            XmlNode defaultProjectType = document.SelectSingleNode("CdTransImportInfo/DefaultProjectType");
            if (defaultProjectType != null) configInfo.DefaultProjectType = defaultProjectType.InnerText;

            //get DefaultProjectOwner
            XmlNode defaultProjectOwner = document.SelectSingleNode("CdTransImportInfo/DefaultProjectOwner");
            if (defaultProjectOwner != null) configInfo.DefaultProjectOwner = defaultProjectOwner.InnerText;

            //get DefaultProjectCountry
            XmlNode defaultProjectCountry = document.SelectSingleNode("CdTransImportInfo/DefaultProjectCountry");
            if (defaultProjectCountry != null) configInfo.DefaultProjectCountry = defaultProjectCountry.InnerText;

            //get DefaultProjectLanguage
            XmlNode defaultProjectLanguage = document.SelectSingleNode("CdTransImportInfo/DefaultProjectLanguage");
            if (defaultProjectLanguage != null) configInfo.DefaultProjectLanguage = defaultProjectLanguage.InnerText;
        }

        /// <summary>
        /// Gets the Data Set of the transformation templates.
        /// </summary>
        /// <param name="configInfo">The config info.</param>
        private void GetDataSetOfTheTransformationTemplates(ConfigInfo configInfo, DataSet configDataSet)
        {
            // Unlike the other tables, ProjectType is not trimmed here. TemplateFullfilePath and
            // Version come from the project type row, not from the template row.
            DataTable typeTable = new DataTable("Templates");
            string[] colNames = { "TemplatesType", "ProjectType", "Type", "TemplateFullfilePath", "Description", "Source", "Target", "OtherProgram", "Version" };
            foreach (string colName in colNames)
                typeTable.Columns.Add(colName, typeof(string));
            foreach (DataRow projectTypeRow in configDataSet.Tables["ProjectTypes"].Rows)
            {
                string projectTypeId = projectTypeRow[0].ToString();
                // TypeName, ConfigFile and Version are looked up by name, so a ProjectTypes
                // element without any of these columns throws and aborts the whole load.
                string typeName = projectTypeRow["TypeName"].ToString();
                string projectTypeName = projectTypeRow[1].ToString();
                string file = projectTypeRow["ConfigFile"].ToString();
                string version = projectTypeRow["Version"].ToString();
                DataRow[] rows = configDataSet.Tables["Templates"].Select("ProjectType = " + projectTypeId + "");
                foreach (DataRow row in rows)
                {
                    DataRow dataRow = typeTable.NewRow();
                    dataRow["TemplatesType"] = typeName;
                    dataRow["ProjectType"] = projectTypeName;
                    // The template row's TemplateFullfile value goes into the Type column,
                    // trimmed, while the project type's ConfigFile becomes the path.
                    dataRow["Type"] = row["TemplateFullfile"].ToString().Trim();
                    dataRow["TemplateFullfilePath"] = file;
                    dataRow["Description"] = row["Description"].ToString();
                    dataRow["Source"] = row["Source"].ToString();
                    dataRow["Target"] = row["Target"].ToString();
                    dataRow["OtherProgram"] = row["OtherProgram"].ToString();
                    dataRow["Version"] = version;
                    typeTable.Rows.Add(dataRow);
                }

            }
            // This runs first in the load sequence, so Templates is set even when a later step
            // fails.
            configInfo.Templates = typeTable;
        }

        /// <summary>
        /// Gets the information form the Std/StdType.
        /// </summary>
        private static void GetStandardType(ConfigInfo configInfo, DataSet configDataSet)
        {
            // TypeName comes from the project type row, while Version comes from each StdTypes
            // row; the templates table does the opposite for Version.
            DataTable typeTable = new DataTable("StdType");
            string[] colNames = { "ProjectType", "TypeName", "Version", "Purpose", "HmTempFile", "PipeTempFile", "SecTempFile", "InspTempFile", "MediaTemplate" };
            foreach (string colName in colNames)
                typeTable.Columns.Add(colName, typeof(string));
            foreach (DataRow projectTypeRow in configDataSet.Tables["ProjectTypes"].Rows)
            {
                string projectTypeId = projectTypeRow[0].ToString();
                string projectTypeName = projectTypeRow[1].ToString();
                string typeName = projectTypeRow["TypeName"].ToString();
                // A project type can have several StdTypes rows, and each one becomes its own
                // output row.
                DataRow[] rows = configDataSet.Tables["StdTypes"].Select("ProjectType = " + projectTypeId + "");
                foreach (DataRow row in rows)
                {
                    DataRow dataRow = typeTable.NewRow();
                    dataRow["ProjectType"] = projectTypeName.Trim();
                    dataRow["TypeName"] = typeName;
                    dataRow["Version"] = row["Version"].ToString();
                    dataRow["Purpose"] = row["Purpose"].ToString();
                    // The source column is read as HMTempFile and written to the output column
                    // HmTempFile.
                    dataRow["HmTempFile"] = row["HMTempFile"].ToString();
                    dataRow["PipeTempFile"] = row["PipeTempFile"].ToString();
                    dataRow["SecTempFile"] = row["SecTempFile"].ToString();
                    dataRow["InspTempFile"] = row["InspTempFile"].ToString();
                    dataRow["MediaTemplate"] = row["MediaTemplate"].ToString();
                    typeTable.Rows.Add(dataRow);
                }
            }
            // The result is stored as TypeTable, not under a name matching StdType.
            configInfo.TypeTable = typeTable;
        }

        /// <summary>
        /// Gets the information form the StdPipeFileCmb.
        /// </summary>
        private static void GetFileCombination(ConfigInfo configInfo, DataSet configDataSet)
        {
            // Columns.Add with only a name creates string columns, which matches the typed columns
            // in the other tables.
            DataTable typeTable = new DataTable("FileCombination");
            string[] colNames = { "ProjectType", "TypeName", "TableFullfile", "DataSource" };
            foreach (string colName in colNames)
                typeTable.Columns.Add(colName);
            foreach (DataRow projectTypeRow in configDataSet.Tables["ProjectTypes"].Rows)
            {
                string projectTypeId = projectTypeRow[0].ToString();
                string projectTypeName = projectTypeRow[1].ToString();
                // The source table has the same name, FileCombination, as the output table, but
                // they belong to different DataSets.
                DataRow[] rows = configDataSet.Tables["FileCombination"].Select("ProjectType = " + projectTypeId + "");
                foreach (DataRow row in rows)
                {
                    DataRow dataRow = typeTable.NewRow();
                    dataRow["ProjectType"] = projectTypeName.Trim();
                    dataRow["TypeName"] = row["TypeName"].ToString();
                    dataRow["TableFullfile"] = row["TableFullfile"].ToString();
                    dataRow["DataSource"] = row["DataSource"].ToString();
                    typeTable.Rows.Add(dataRow);
                }
            }
            // FileCombination is assigned before the catalog and namespace steps, so it is kept
            // even if one of those fails.
            configInfo.FileCombination = typeTable;
        }
    }
}
