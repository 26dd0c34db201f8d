using TORLATIX.ValvaRia.Business;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORLATIX.Core;
using static TORLATIX.Core.AutoNaming;

namespace TORLATIX.ValvaRia.Database.Model
{
    [Serializable()]
    public class ConfigInfo
    {
        public ConfigInfo()
        { }


        /// <summary>
        /// Gets or sets the data limit configuration.
        /// </summary>
        /// <value>
        /// The data limit configuration.
        /// </value>
        public DataLimitConfig DataLimitConfig { get; set; } = new DataLimitConfig();

        /// <summary>
        /// Gets or sets the templates.
        /// </summary>
        /// <value>
        /// The templates.
        /// </value>
        public DataTable Templates { get; set; }

        /// <summary>
        /// Gets or sets the config path.
        /// </summary>
        /// <value>
        /// The config path.
        /// </value>
        public string ConfigPath { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the encode.
        /// </summary>
        /// <value>
        /// The encode.
        /// </value>
        public Encoding Encode { get; set; }

        /// <summary>
        /// Gets or sets the name of the config file.
        /// </summary>
        /// <value>
        /// The name of the config file.
        /// </value>
        public string ConfigFile { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the Meta schema.
        /// </summary>
        /// <value>
        /// The Meta schema.
        /// </value>
        public string ImportMetaSchema { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is running.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is running; otherwise, <c>false</c>.
        /// </value>
        public bool IsRunning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ConfigInfo"/> is validation.
        /// </summary>
        /// <value>
        ///   <c>true</c> if validation; otherwise, <c>false</c>.
        /// </value>
        public bool Validation { get; set; }

        /// <summary>
        /// Gets or sets the list database type.
        /// </summary>
        /// <value>
        /// The list database type.
        /// </value>
        public List<string> ListDbType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [database validation].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [database validation]; otherwise, <c>false</c>.
        /// </value>
        public bool DatabaseValidation { get; set; }

        /// <summary>
        /// Whether an export's validation also saves the validator's input beside its output.
        /// </summary>
        public bool ValidationProduceOutputExport { get; set; }

        /// <summary>
        /// Gets or sets the type table.
        /// </summary>
        /// <value>
        /// The type table.
        /// </value>
        public DataTable TypeTable { get; set; }

        /// <summary>
        /// Gets or sets the file combination.
        /// </summary>
        /// <value>
        /// The file combination.
        /// </value>
        public DataTable FileCombination { get; set; }

        /// <summary>
        /// Gets or sets the catalogs.
        /// </summary>
        /// <value>
        /// The catalogs.
        /// </value>
        public DataTable Catalogs { get; set; }

        /// <summary>
        /// Gets or sets the catalogs vx.
        /// </summary>
        /// <value>
        /// The catalogs vx.
        /// </value>
        public DataTable CatalogsVx { get; set; }

        /// <summary>
        /// Gets or sets the media files.
        /// </summary>
        /// <value>
        /// The media files.
        /// </value>
        public DataTable MediaFiles { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ConfigInfo"/> is warnings.
        /// </summary>
        /// <value>
        ///   <c>true</c> if warnings; otherwise, <c>false</c>.
        /// </value>
        public bool Warnings { get; set; }

        /// <summary>
        /// Gets or sets the default frame rate.
        /// </summary>
        /// <value>
        /// The default frame rate.
        /// </value>
        public int DefaultFrameRate { get; set; }

        /// <summary>
        /// Gets or sets the system CTX.
        /// </summary>
        /// <value>
        /// The system CTX.
        /// </value>
        public DataTable SysCtx { get; set; }

        /// <summary>
        /// Gets or sets the namespaces.
        /// </summary>
        /// <value>
        /// The namespaces.
        /// </value>
        public DataTable Namespaces { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [import inspections].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [import inspections]; otherwise, <c>false</c>.
        /// </value>
        public bool ImportInspections { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ignore combined inspections].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ignore combined inspections]; otherwise, <c>false</c>.
        /// </value>
        public bool IgnoreCombinedInspections { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [split combined inpsections].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [split combined inpsections]; otherwise, <c>false</c>.
        /// </value>
        public bool SplitCombinedInpsections { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [calculate import connector z].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [calculate import connector z]; otherwise, <c>false</c>.
        /// </value>
        public bool CalculateImportConnectorZ { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [create video supplement file].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [create video supplement file]; otherwise, <c>false</c>.
        /// </value>
        public bool CreateVideoSupplementFile { get; set; }
        
        /// <summary>
        /// Gets or sets export data filter - section, node, manhole , structure
        /// </summary>
        public SewerItemType ExportDataFilter { get; set; }
        
        /// <summary>
        /// Gets or sets the DB type system.
        /// </summary>
        /// <value>
        /// The DB type system.
        /// </value>
        public DatabaseType DbTypeSys { get; set; } = DatabaseType.Unknown;

        /// <summary>
        /// Gets or sets the type of the database usr.
        /// </summary>
        /// <value>
        /// The type of the database usr.
        /// </value>
        public DatabaseType DbTypeUsr { get; set; } = DatabaseType.Unknown;

        /// <summary>
        /// Gets or sets the import message.
        /// </summary>
        /// <value>
        /// The import message.
        /// </value>
        public string ImportMessage { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public string Status { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public string ErrorMessage { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the workstation id.
        /// </summary>
        /// <value>
        /// The workstation id.
        /// </value>
        public string WorkstationId { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the name of the catalog.
        /// </summary>
        /// <value>
        /// The name of the catalog.
        /// </value>
        public string CatalogName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the trans export.
        /// </summary>
        /// <value>
        /// The trans export.
        /// </value>
        public string TransExport { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the xsl first trans.
        /// </summary>
        /// <value>
        /// The xsl first trans.
        /// </value>
        public string XslFirstTrans { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the xsl second trans.
        /// </summary>
        /// <value>
        /// The xsl second trans.
        /// </value>
        public string XslSecondTrans { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database user.
        /// </summary>
        /// <value>
        /// The database user.
        /// </value>
        public string DbUser { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database meta.
        /// </summary>
        /// <value>
        /// The database meta.
        /// </value>
        public string DbMeta { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the default name of the access connection.
        /// </summary>
        /// <value>
        /// The default name of the access connection.
        /// </value>
        public string DefaultAccessConnection { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the project path.
        /// </summary>
        /// <value>
        /// The project path.
        /// </value>
        public string ProjectPath { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the temp path.
        /// </summary>
        /// <value>
        /// The temp path.
        /// </value>
        public string TempPath { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the project path superior.
        /// </summary>
        /// <value>
        /// The project path superior.
        /// </value>
        public string ProjectPathSuperior { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the project path variable.
        /// </summary>
        /// <value>
        /// The project path variable.
        /// </value>
        public string ProjectPathVariable { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        public string UserName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the user password.
        /// </summary>
        /// <value>
        /// The user password.
        /// </value>
        public string UserPassword { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the import schema file.
        /// </summary>
        /// <value>
        /// The import schema file.
        /// </value>
        public string ImportSchemaFile { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the optional photo path.
        /// </summary>
        /// <value>
        /// The optional photo path.
        /// </value>
        public string OptionalPhotoPath { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the optional video path.
        /// </summary>
        /// <value>
        /// The optional video path.
        /// </value>
        public string OptionalVideoPath { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the default name of the Meta database extension.
        /// </summary>
        /// <value>
        /// The default name of the Meta database extension.
        /// </value>
        public string DefaultMetaDatabaseExtension { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the default project status.
        /// </summary>
        /// <value>
        /// The default project status.
        /// </value>
        public string DefaultProjectStatus { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the default project usage.
        /// </summary>
        /// <value>
        /// The default project usage.
        /// </value>
        public string DefaultProjectUsage { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the default valvaria template.
        /// </summary>
        /// <value>
        /// The default valvaria template.
        /// </value>
        public string DefaultValvaRiaVxTemplate { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the type of the default project.
        /// </summary>
        /// <value>
        /// The type of the default project.
        /// </value>
        public string DefaultProjectType { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the default project owner.
        /// </summary>
        /// <value>
        /// The default project owner.
        /// </value>
        public string DefaultProjectOwner { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the default project country.
        /// </summary>
        /// <value>
        /// The default project country.
        /// </value>
        public string DefaultProjectCountry { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the default project language.
        /// </summary>
        /// <value>
        /// The default project language.
        /// </value>
        public string DefaultProjectLanguage { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>
        /// The country.
        /// </value>
        public string Country { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the base cataloge.
        /// </summary>
        /// <value>
        /// The base cataloge.
        /// </value>
        public string BaseCataloge { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the name of the standard.
        /// </summary>
        /// <value>
        /// The name of the standard.
        /// </value>
        public string StandardName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the media file path handling
        /// </summary>
        /// <value>
        /// The media files file path handling
        /// </value>
        public MediaFilesOptions MediaFilesSettings { get; set; } = MediaFilesOptions.ExportImportMediaFiles;

        /// <summary>
        /// Export data
        /// </summary>
        public bool ExportScanExData { get; set; } = true;
        public LimitExportedData LimitExportedData { get; set; }
        public LimitExportDataIntoSeparateData LimitExportDataIntoSeparateData { get; set; }
        public bool UseRelativeMediaFilesPath { get; set; }
        public bool ExportOnlyInspectedObjects { get; set; }

        /// <summary>
        /// Miraculix import options
        /// </summary>
        public bool MiraculixImportInvertNodesWhenAgainstTheFlow { get; set; }
        public bool MiraculixNewImport { get; set; }
        public AutoNameFormat MiraculixAutonamingType { set; get; }
        public string MiraculixMappingFilePath { get; set; }
        public bool MiraculixCreateMultipleInspections { get; set; }
        public bool ExportNodesIndependently { get; set; }

        /// <summary>
        /// Export DWA2013
        /// </summary>
        public bool IsDWA2013 { get; set; }
        public bool InterlisJoinSections { get; set; }
    }
}
