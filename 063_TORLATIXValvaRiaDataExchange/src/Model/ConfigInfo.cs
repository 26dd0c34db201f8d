/*
 * Holds one flat set of settings and run state for a data exchange: paths, XSL transform names,
 * database users and types, credentials, encoding, status text and flags, and several DataTable
 * lookups. It has no behaviour of its own beyond its two constructors. One constructor gives every
 * member a neutral default, and the other copies each argument straight into its property. Callers
 * then read and write the public auto-properties directly, so any code holding the same instance
 * sees every change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataExchange.Model
{
    /// <summary>
    /// With this attribute, runtime serializers include every instance field, including the hidden
    /// backing field of each auto-property. Any property added here therefore has its value
    /// serialized as well.
    /// </summary>
    [Serializable]
    public class ConfigInfo
    {
        /// <summary>
        /// Gives every string property an empty string rather than null, so string members can be
        /// concatenated or compared at once. The DataTable, List, Encoding and other
        /// reference-typed members are left null, so readers must check them before use.
        /// </summary>
        public ConfigInfo()
        {
            this.ConfigPath = string.Empty;
            this.ConfigFile = string.Empty;
            this.XslFirstTrans = string.Empty;
            this.XslSecondTrans = string.Empty;
            this.DbUser = string.Empty;
            this.DbMeta = string.Empty;
            this.ProjectPath = string.Empty;
            this.TempPath = string.Empty;
            this.ProjectPathSuperior = string.Empty;
            this.ProjectPathVariable = string.Empty;
            this.UserName = string.Empty;
            this.UserPassword = string.Empty;
            this.Templates = null;
            this.ImportSchemaFile = string.Empty;
            this.TransExport = string.Empty;
            this.ErrorMessage = string.Empty;
            // Both database kinds start as AccessDB4, so an instance built this way already names
            // a concrete database type instead of the enum's zero value.
            this.DbTypeSys = DatabaseType.AccessDB4;
            this.DbTypeUsr = DatabaseType.AccessDB4;
            this.Encode = null;
            this.ImportMetaSchema = null;
            this.ImportMessage = string.Empty;
            this.Status = string.Empty;
            this.IsRunning = false;
            // Validation is the only flag that starts true; IsRunning, DatabaseValidation and
            // Warnings all start false.
            this.Validation = true;
            this.ListDbType = null;
            this.DatabaseValidation = false;
            this.TypeTable = null;
            this.FileCombination = null;
            this.WorkstationId = string.Empty;
            this.Catalogs = null;
            this.CatalogName = string.Empty;
            this.CatalogsVx = null;
            this.MediaFiles = null;
            this.Warnings = false;
            this.OptionalPhotoPath = string.Empty;
            this.OptionalVideoPath = string.Empty;
            // Zero means no frame rate has been set yet, because no positive rate is assigned
            // here.
            this.DefaultFrameRate = 0;
            this.DefaultAccessConnection = string.Empty;
            this.DefaultMetaDatabaseExtension = string.Empty;
            this.SysCtx = null;
            this.DefaultProjectStatus = string.Empty;
            this.DefaultProjectUsage = string.Empty;
            this.DefaultValvaRiaVxTemplate = string.Empty;
            this.DefaultProjectType = string.Empty;
            this.DefaultProjectOwner = string.Empty;
            this.DefaultProjectCountry = string.Empty;
            this.DefaultProjectLanguage = string.Empty;
            this.Namespaces = null;
            this.Country = string.Empty;
            this.BaseCataloge = string.Empty;
            this.StandardName = string.Empty;
        }

        /// <summary>
        /// Takes one argument per property, 51 in all, and assigns each one unchanged, with no null
        /// checks and no validation. Passing null for a string therefore leaves it null, unlike the
        /// parameterless constructor. Because DataTable, List and Encoding arguments are
        /// references, the caller and this object share the same instances afterwards.
        /// </summary>
        public ConfigInfo(string configPath, string configFile, string xslFirstTrans, string xslSecondTrans, string dbUser,
                          string dbMeta, string projectPath, string tempPath, string projectPathSuperior, string projectPathVariable, string userName,
                          string password, DataTable template, string importSchemaFile, string transExport, string errorMessage,
                          DatabaseType dbTypeSys, DatabaseType dbTypeUsr, Encoding encode, string imoortMetaSchema,
                          string importMessage, string status, bool isRunning, bool validation, List<string> listDbType,
                          bool databaseValidation, DataTable typeTable, DataTable fileCombination, string workstationId,
                          DataTable catalogs, string catalogName, DataTable catalogsVx, DataTable mediaFiles, bool warnings,
                          string optionalVideoPath, string optionalPhotoPath, int defaultFrameRate,string defaultAccessConnection,
                          string defaultMetaDatabaseExtension,DataTable sysCtx,string defaultProjectStatus,string defaultProjectUsage,
                          string defaultValvaRiaVxTemplate,string defaultProjectType,string defaultProjectOwner,string defaultProjectCountry,
                          string defaultProjectLanguage,DataTable namespaces,string country,string baseCataloge,string standardName)
        {
            this.ConfigPath = configPath;
            this.ConfigFile = configFile;
            this.XslFirstTrans = xslFirstTrans;
            this.XslSecondTrans = xslSecondTrans;
            this.DbUser = dbUser;
            this.DbMeta = dbMeta;
            this.ProjectPath = projectPath;
            this.TempPath = tempPath;
            this.ProjectPathSuperior = projectPathSuperior;
            this.ProjectPathVariable = projectPathVariable;
            this.UserName = userName;
            this.UserPassword = password;
            this.Templates = template;
            this.ImportSchemaFile = importSchemaFile;
            this.TransExport = transExport;
            this.ErrorMessage = errorMessage;
            this.DbTypeSys = dbTypeSys;
            this.DbTypeUsr = dbTypeUsr;
            this.Encode = encode;
            this.ImportMetaSchema = imoortMetaSchema;
            this.ImportMessage = importMessage;
            this.Status = status;
            this.IsRunning = isRunning;
            this.Validation = validation;
            this.ListDbType = listDbType;
            this.DatabaseValidation = databaseValidation;
            this.TypeTable = typeTable;
            this.FileCombination = fileCombination;
            this.WorkstationId = workstationId;
            this.Catalogs = catalogs;
            this.CatalogName = catalogName;
            this.CatalogsVx = catalogsVx;
            this.MediaFiles = mediaFiles;
            this.Warnings = warnings;
            // The parameter list names optionalVideoPath before optionalPhotoPath, while the
            // assignments use the opposite order. Positional callers must therefore pass the video
            // path first, or the two values end up in each other's properties.
            this.OptionalPhotoPath = optionalPhotoPath;
            this.OptionalVideoPath = optionalVideoPath;
            this.DefaultFrameRate = defaultFrameRate;
            this.DefaultAccessConnection = defaultAccessConnection;
            this.DefaultMetaDatabaseExtension = defaultMetaDatabaseExtension;
            this.SysCtx = sysCtx;
            this.DefaultProjectStatus = defaultProjectStatus;
            this.DefaultProjectUsage = defaultProjectUsage;
            this.DefaultValvaRiaVxTemplate = defaultValvaRiaVxTemplate;
            this.DefaultProjectType = defaultProjectType;
            this.DefaultProjectOwner = defaultProjectOwner;
            this.DefaultProjectCountry = defaultProjectCountry;
            this.DefaultProjectLanguage = defaultProjectLanguage;
            this.Namespaces = namespaces;
            this.Country = country;
            this.BaseCataloge = baseCataloge;
            this.StandardName = standardName;
        }

        /// <summary>
        /// These string members are plain auto-properties with no path checks or normalisation.
        /// Whatever the caller stores, including an empty string from the default constructor, is
        /// returned unchanged.
        /// </summary>
        public string ConfigPath { get;  set; }

        public string ConfigFile { get;  set; }

        public string XslFirstTrans { get;  set; }

        public string XslSecondTrans { get;  set; }

        public string DbUser { get;  set; }

        public string DbMeta { get;  set; }

        public string ProjectPath { get;  set; }

        public string TempPath { get;  set; }

        public string ProjectPathSuperior { get;  set; }

        public string ProjectPathVariable { get;  set; }

        public string UserName { get;  set; }

        /// <summary>
        /// The constructor parameter is named password, but it is stored here under this name as an
        /// ordinary string.
        /// </summary>
        public string UserPassword { get;  set; }

        /// <summary>
        /// Filled from the constructor's template argument; in a default-constructed instance it is
        /// null until assigned.
        /// </summary>
        public DataTable Templates { get;  set; }

        public string ImportSchemaFile { get;  set; }

        public string TransExport { get;  set; }

        public string ErrorMessage { get;  set; }

        /// <summary>
        /// DbTypeSys and DbTypeUsr are separate values, so the two databases may be of different
        /// kinds.
        /// </summary>
        public DatabaseType DbTypeSys { get;  set; }

        public DatabaseType DbTypeUsr { get;  set; }

        /// <summary>
        /// Null by default, so code that reads or writes text with this encoding must first check
        /// that one has been set.
        /// </summary>
        public Encoding Encode { get;  set; }

        /// <summary>
        /// Filled from the constructor argument imoortMetaSchema, and an empty string by default.
        /// </summary>
        public string ImportMetaSchema { get;  set; }

        public string ImportMessage { get;  set; }

        public string Status { get;  set; }

        /// <summary>
        /// Together with Status, ImportMessage and ErrorMessage, this stores mutable run state next
        /// to the settings. Any holder of the instance may update it while an exchange is in
        /// progress.
        /// </summary>
        public bool IsRunning { get;  set; }

        public bool Validation { get;  set; }

        /// <summary>
        /// Null in a default-constructed instance; it is a List reference rather than a copy, so
        /// changes made through it are visible to every holder.
        /// </summary>
        public List<string> ListDbType { get;  set; }

        public bool DatabaseValidation { get;  set; }

        public DataTable TypeTable { get;  set; }

        public DataTable FileCombination { get;  set; }

        public string WorkstationId { get;  set; }

        public DataTable Catalogs { get;  set; }

        public string CatalogName { get;  set; }

        public DataTable CatalogsVx { get;  set; }

        public DataTable MediaFiles { get;  set; }

        public bool Warnings { get;  set; }

        public string OptionalPhotoPath { get;  set; }

        public string OptionalVideoPath { get;  set; }

        /// <summary>
        /// The only numeric setting; the default constructor leaves it at 0.
        /// </summary>
        public int DefaultFrameRate { get;  set; }

        public string DefaultAccessConnection { get;  set; }

        public string DefaultMetaDatabaseExtension { get;  set; }

        /// <summary>
        /// Like every DataTable member here, this is either null or a table shared with whoever
        /// supplied it.
        /// </summary>
        public DataTable SysCtx { get;  set; }

        public string DefaultProjectStatus { get;  set; }

        public string DefaultProjectUsage { get;  set; }

        public string DefaultValvaRiaVxTemplate { get;  set; }

        public string DefaultProjectType { get;  set; }

        public string DefaultProjectOwner { get;  set; }

        public string DefaultProjectCountry { get;  set; }

        public string DefaultProjectLanguage { get;  set; }

        public DataTable Namespaces { get;  set; }

        public string Country { get;  set; }

        /// <summary>
        /// The spelling BaseCataloge is part of the public member name, so callers must use it
        /// exactly as written.
        /// </summary>
        public string BaseCataloge { get; set; }

        /// <summary>
        /// The last property assigned in both constructors, and an empty string by default.
        /// </summary>
        public string StandardName { get; set; }
    }
}
