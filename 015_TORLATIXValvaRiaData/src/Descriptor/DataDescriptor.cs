/*
 * Loads a process-wide descriptor of entity objects and catalog mappings from
 * ValvaRiaDataDescriptor.xml, database definitions from UniDbDefinitions.xml, and four UniSchema
 * instances converted from .csdl files, then answers name, key, type and property lookups against
 * them. Initialize runs under a lock and becomes a no-op once both Instance and SchemaWCUSER are
 * set; the static constructor calls it with default paths and swallows any failure. Each lookup
 * first resolves an EntityObjectItem by name, business class name or id, then picks a schema by
 * that item's Schema string, with WCUSER as the fallback. Found CLR types and enumeration types
 * are cached on first use.
 */
using TORLATIX.Core.LOGIC;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Data.Descriptor {
    public class DataDescriptor {
        /// <summary>
        /// Serializes instance members only, so Instance and the four static schemas never appear
        /// in the XML; EntityObjectTypes is excluded by XmlIgnore.
        /// </summary>
        private static XmlSerializer _serializer;
        private static XmlWriterSettings _writerSettings;
        /// <summary>
        /// True only after a run of Initialize ended with both Instance and SchemaWCUSER non-null;
        /// read and written under _lock_initialize.
        /// </summary>
        private static bool _isInitialized;
        private static object _lock_initialize;

        /// <summary>
        /// Initialize runs here with default paths. If that run fails, the type stays usable
        /// and the next Initialize call tries again, e.g. with the caller's own paths.
        /// </summary>
        static DataDescriptor() {
            _serializer = new XmlSerializer(typeof(DataDescriptor));
            _writerSettings = new XmlWriterSettings {
                Indent = true,
                IndentChars = "    ",
                NewLineChars = Environment.NewLine,
                Encoding = System.Text.Encoding.UTF8
            };
            _isInitialized = false;
            // The lock object must exist before Initialize is called below, because Initialize
            // locks on it and lock on a null reference throws ArgumentNullException.
            _lock_initialize = new object();
            try {
                Initialize();
            } catch (Exception) {
                // left uninitialized, see above
            }
        }

        /// <summary>
        /// Null arguments fall back to defaults: the schema path from
        /// DataConnector.SchemaResourcePath or RootFolder\Common\Schemas, and the meta resource
        /// path from a search for iFM\WCUSER.csdl. A missing descriptor, definitions or csdl file
        /// throws FileNotFoundException and leaves _isInitialized false, so a later call runs the
        /// steps again; values already loaded by the failed run (Instance, definitions, schemas)
        /// stay set.
        /// </summary>
        public static void Initialize(string programDataSchemaPath = null, string programFileMetaResourcePath = null) {
            lock (_lock_initialize) {
                if (_isInitialized) {
                    return; //already initialized
                }

                var dbType = DatabaseType.iFM;

                programDataSchemaPath = programDataSchemaPath ?? GetDefaultSchemaPath();
                var fileList = Path.Combine(programDataSchemaPath ?? string.Empty, "ValvaRiaDataDescriptor.xml");
                // The descriptor file is required; the FileNotFoundException carries only the file
                // name as its FileName and the full path in its message.
                if ((programDataSchemaPath == null) || !File.Exists(fileList)) {
                    throw new FileNotFoundException("Required file not found '" + fileList + "'", Path.GetFileName(fileList));
                }
                // Replaces Instance with the freshly deserialized descriptor;
                // AppendVirtualPropertiesToSchemas below relies on Instance being set here.
                InitializeFromXml(fileList);

                var fileDbDefinitionXml = Path.Combine(programDataSchemaPath ?? string.Empty, "UniDbDefinitions.xml");
                // Definitions that are already present are kept, so this throws only when none are
                // set and the file is missing.
                if (!EnsureUniDataProviderDefinitionsAreLoaded(fileDbDefinitionXml)) {
                    throw new FileNotFoundException("Required file not found '" + fileDbDefinitionXml + "'", Path.GetFileName(fileDbDefinitionXml));
                }

                const string CheckFile = "WCUSER.csdl";
                var dbSpecificPath = Path.Combine(dbType.ToString(), CheckFile); // e.g. "iFM\\WCUSER.csdl";
                // With dbType iFM the check file is iFM\WCUSER.csdl, and the default search
                // accepts only a folder that contains it, except for the last fallback.
                programFileMetaResourcePath = programFileMetaResourcePath ?? GetDefaultMetaResourcePath(dbSpecificPath);
                var fileWCUSERCsdl = Path.Combine(programFileMetaResourcePath ?? string.Empty, dbSpecificPath);

                // When SchemaWCUSER was set earlier, by a previous partial run or through its
                // public setter, the csdl check and the whole schema load below are skipped.
                if (SchemaWCUSER == null) {
                    if ((programFileMetaResourcePath == null) || !File.Exists(fileWCUSERCsdl)) {
                        throw new FileNotFoundException("Required file not found '" + fileWCUSERCsdl + "'", Path.GetFileName(fileWCUSERCsdl));
                    }
                }

                // All four schemas are loaded before virtual properties are appended, because
                // AppendVirtualPropertiesToSchemas may route an object to any of them.
                if (SchemaWCUSER == null) {
                    SetUniSchema(dbType, WCSchemaType.WCUSER, programDataSchemaPath, programFileMetaResourcePath);
                    SetUniSchema(dbType, WCSchemaType.WCMETA, programDataSchemaPath, programFileMetaResourcePath);
                    SetUniSchema(dbType, WCSchemaType.WCSYS, programDataSchemaPath, programFileMetaResourcePath);
                    SetUniSchema(dbType, WCSchemaType.WCCAT, programDataSchemaPath, programFileMetaResourcePath);
                    AppendVirtualPropertiesToSchemas();
                }
                // Success is recorded only when both the descriptor and the WCUSER schema exist;
                // otherwise a later call runs all the steps again.
                _isInitialized = (Instance != null) && (SchemaWCUSER != null);
            }
        }

        /// <summary>
        /// Returns true if definitions are already set or could be loaded from the file. A parse
        /// failure is thrown to the caller.
        /// </summary>
        public static bool EnsureUniDataProviderDefinitionsAreLoaded(string fileDbDefinitionXml) {
            // Definitions set before this call are kept; the file is then neither checked nor
            // read.
            if (TORLATIX.UniDataProvider.UniDataProvider.DatabaseDefinitions != null) {
                return true;
            }
            if (File.Exists(fileDbDefinitionXml)) {
                // default initialization..
                TORLATIX.UniDataProvider.UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(fileDbDefinitionXml);
                return true;
            }
            return false;
        }

        /// <summary>
        /// An empty SchemaResourcePath counts as unset, same as null.
        /// </summary>
        private static string GetDefaultSchemaPath() {
            if (!string.IsNullOrEmpty(DataConnector.SchemaResourcePath)) {
                return DataConnector.SchemaResourcePath;
            }
            return Path.Combine(V9DataStructure.RootFolder, "Common", "Schemas");
        }

        /// <summary>
        /// Tries in order DataConnector.MetaResourcePath, RootFolder\MetaResources, the source
        /// tree's Program Files\TORLATIX\MetaResources, each only if it contains checkFile. The
        /// last fallback, CurrentDirectory\MetaResources, is returned without a check; Initialize
        /// then tests for the file and throws if it is absent.
        /// </summary>
        private static string GetDefaultMetaResourcePath(string checkFile) {
            if (!string.IsNullOrEmpty(DataConnector.MetaResourcePath) && File.Exists(Path.Combine(DataConnector.MetaResourcePath, checkFile))) {
                return DataConnector.MetaResourcePath;
            }
            if (File.Exists(Path.Combine(V9ProgramStructure.RootFolder, "MetaResources", checkFile))) {
                return Path.Combine(V9ProgramStructure.RootFolder, "MetaResources");
            }
            // When no TORLATIX folder is found the root is an empty string, so the combined path
            // is relative and resolves against the current directory.
            if (File.Exists(Path.Combine(FindSourceControlRoot(), "Program Files", "TORLATIX", "MetaResources", checkFile))) {
                return Path.Combine(FindSourceControlRoot(), "Program Files", "TORLATIX", "MetaResources");
            }
            return Path.Combine(Environment.CurrentDirectory, "MetaResources");
        }

        /// <summary>
        /// Walks up from the working directory to a folder named "TORLATIX" and returns its parent.
        /// Returns an empty string if none is found.
        /// </summary>
        private static string FindSourceControlRoot() {
            // Example: from X\TORLATIX\bin\Debug the walk stops at X\TORLATIX and returns X; the
            // folder name comparison is case-sensitive.
            var di = new System.IO.DirectoryInfo(Environment.CurrentDirectory);
            while (di != null && di.Name != "TORLATIX") {
                di = di.Parent;
            }
            if (di != null) {
                return di.Parent.FullName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Converts metaResourcePath\&lt;dbType&gt;\&lt;model name&gt;.csdl together with
        /// UniSchemaIndexesWCX.xml from the schema path. The result is stored only into a slot that
        /// is still null, so a schema that is already set is never replaced, though the conversion
        /// still runs.
        /// </summary>
        private static void SetUniSchema(DatabaseType dbType, WCSchemaType schema, string schemaPath, string metaResourcePath) {

            var checkUniDbIndexes = Path.Combine(schemaPath, "UniSchemaIndexesWCX.xml");
            var newUniSchema = UniSchemaConverter.ConvertEFCSDLDefinition(Path.Combine(metaResourcePath, dbType.ToString(), $"{schema.ToModelName()}.csdl"), checkUniDbIndexes);
            if (schema == WCSchemaType.WCUSER && SchemaWCUSER == null) {
                SchemaWCUSER = newUniSchema;
            }
            if (schema == WCSchemaType.WCMETA && SchemaWCMETA == null) {
                SchemaWCMETA = newUniSchema;
            }
            if (schema == WCSchemaType.WCSYS && SchemaWCSYS == null) {
                SchemaWCSYS = newUniSchema;
            }
            if (schema == WCSchemaType.WCCAT && SchemaWCCAT == null) {
                SchemaWCCAT = newUniSchema;
            }
        }

        /// <summary>
        /// Scans the assembly that holds SECTION for classes whose direct base is EntityObject;
        /// indirect subclasses are not matched. Each public property whose name starts with "V_" is
        /// added to that object's schema entry as a UniSchemaProperty with the CLR property type
        /// and its name as description. The schema is chosen from the descriptor's Schema value,
        /// and unknown objects go to WCUSER; objects missing from the chosen schema are skipped.
        /// </summary>
        private static void AppendVirtualPropertiesToSchemas() {
            foreach (var objType in Assembly.GetAssembly(typeof(SECTION)).GetTypes().Where(type => type.BaseType == typeof(EntityObject))) {
                var virtualProperties = objType.GetProperties().Where(t => t.Name.StartsWith("V_")).ToList();
                if (virtualProperties.Count != 0) {
                    UniSchema schema = null;
                    switch (Instance.GetSchemaOfObject(objType.Name)) {
                        case "WCMETA":
                            schema = SchemaWCMETA; break;
                        case "WCSYS":
                            schema = SchemaWCSYS; break;
                        case "WCCAT":
                            schema = SchemaWCCAT; break;
                        default:
                            schema = SchemaWCUSER; break;
                    }

                    var schemaObj = schema?.GetSchemaObject(objType.Name);
                    if (schemaObj != null) {
                        schemaObj.SchemaProperties.AddRange(virtualProperties.Select(t => new UniSchemaProperty(schemaObj, t.Name) { DataType = t.PropertyType, Description = t.Name }));
                    }
                }
            }
        }

        /// <summary>
        /// An empty path or a missing file returns silently, leaving Instance unchanged; a
        /// malformed file makes the serializer throw to the caller. Instance is replaced only when
        /// deserialization yields a DataDescriptor.
        /// </summary>
        public static void InitializeFromXml(string file) {
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) {
                return;
            }

            using (var xmlReader = XmlReader.Create(file)) {
                var dataDescriptor = _serializer.Deserialize(xmlReader) as DataDescriptor;
                if (dataDescriptor != null) {
                    Instance = dataDescriptor;
                }
            }
        }

        public static DataDescriptor Instance { get; private set; }

        /// <summary>
        /// The setters are public, so a schema can be assigned before Initialize; a preset
        /// SchemaWCUSER makes Initialize skip loading all four schemas.
        /// </summary>
        public static UniSchema SchemaWCUSER { get; set; }
        public static UniSchema SchemaWCMETA { get; set; }
        public static UniSchema SchemaWCSYS { get; set; }
        public static UniSchema SchemaWCCAT { get; set; }

        public List<EntityObjectItem> EntityObjects { get; set; } = new List<EntityObjectItem>();
        public List<CatalogMappingItem> CatalogMappings { get; set; } = new List<CatalogMappingItem>();

        /// <summary>
        /// Cache of schema object to CLR type, filled by LoadAndGetObjectType; a stored value can
        /// be null when no matching class was found.
        /// </summary>
        [XmlIgnore]
        public Dictionary<UniSchemaObject, Type> EntityObjectTypes { get; set; } = new Dictionary<UniSchemaObject, Type>();

        public UniSchemaObject GetSchemaObject(Guid objectId) {
            return GetSchemaObject(GetEntityObjectItem(objectId));
        }

        public UniSchemaObject GetSchemaObject(string entityOrBusinessName) {
            return GetSchemaObject(GetEntityObjectItem(entityOrBusinessName));
        }

        /// <summary>
        /// The schema names are compared exactly, case-sensitively; any other value, including
        /// null, resolves against WCUSER. The schemas must already have been loaded by Initialize.
        /// </summary>
        private UniSchemaObject GetSchemaObject(EntityObjectItem entityObjectItem) {
            if (entityObjectItem == null) {
                return null;
            }
            if (entityObjectItem.Schema == "WCMETA") {
                return SchemaWCMETA.GetSchemaObject(entityObjectItem.Name);
            }
            if (entityObjectItem.Schema == "WCSYS") {
                return SchemaWCSYS.GetSchemaObject(entityObjectItem.Name);
            }
            if (entityObjectItem.Schema == "WCCAT") {
                return SchemaWCCAT.GetSchemaObject(entityObjectItem.Name);
            }
            return SchemaWCUSER.GetSchemaObject(entityObjectItem.Name);
        }

        public List<UniSchemaProperty> GetSchemaProperties(string entityOrBusinessName) {
            var schemaObject = GetSchemaObject(entityOrBusinessName);
            if (schemaObject == null) {
                return null;
            }
            // ToList returns a new list, so callers can add or remove entries without changing the
            // schema; the property objects themselves are shared.
            return schemaObject.SchemaProperties.ToList();
        }

        private EntityObjectItem GetEntityObjectItem(Guid objectId) {
            // Returns the first item in file order with that id.
            return EntityObjects.FirstOrDefault(t => t.CompatibleObjectId == objectId);
        }

        private EntityObjectItem GetEntityObjectItem(string entityOrBusinessName) {
            // A name matches either Name or BusinessClassName with case-sensitive equality; when
            // several items match, the first in file order wins.
            return EntityObjects.FirstOrDefault(t => (t.Name == entityOrBusinessName) || (t.BusinessClassName == entityOrBusinessName));
        }

        /// <summary>
        /// Finds an enum in this assembly named Schema_Name, e.g. Schema "WCCAT" and Name
        /// "BASECODE" find WCCAT_BASECODE. The result is cached on the item, but a failed search
        /// leaves null and is repeated on the next call.
        /// </summary>
        private Type GetPropertyEnumerationType(string entityOrBusinessName) {
            var entityObjectItem = GetEntityObjectItem(entityOrBusinessName);
            if (entityObjectItem == null) {
                return null;
            }
            if (entityObjectItem.PropertyEnumerationType == null) {
                entityObjectItem.PropertyEnumerationType =
                    Assembly.GetAssembly(typeof(DataDescriptor)).GetTypes()
                   .FirstOrDefault(t => t.Name == entityObjectItem.Schema + "_" + entityObjectItem.Name);
            }
            return entityObjectItem.PropertyEnumerationType;
        }

        /// <summary>
        /// Resolves the item, its schema and schema object, then asks the object for the property.
        /// If that fails, a catalog mapping for the same schema and object whose CatalogColumn
        /// equals propertyName ignoring case supplies a property name, which is looked up instead.
        /// maxLength stays -1 when nothing is found, otherwise it is the property's TextMaxLength;
        /// the return value is the name as stored in the schema.
        /// </summary>
        public string GetCorrectCasePropertyName(string entityOrBusinessName, string propertyName, out int maxLength) {
            maxLength = -1;
            var entityObjectItem = GetEntityObjectItem(entityOrBusinessName);
            if (entityObjectItem == null) {
                return null;
            }
            var schemaInstance = GetSchemaInstance(entityObjectItem.Schema);
            var schemaObject = schemaInstance.GetSchemaObject(entityObjectItem.Name);
            var schemaProperty = schemaObject.GetSchemaProperty(propertyName);
            if (schemaProperty == null) {
                // The mapping's Schema and ObjectName must equal the schema and object names
                // exactly; only the column comparison ignores case.
                var mapColumnName = LookupMappingColumnName(schemaInstance.Name, schemaObject.Name, propertyName);
                if (mapColumnName != null) {
                    schemaProperty = schemaObject.GetSchemaProperty(mapColumnName);
                }
            }

            if (schemaProperty != null) {
                maxLength = schemaProperty.TextMaxLength;
            }
            return schemaProperty?.Name;
        }

        public string GetPropertyNamePrimaryKey(string entityOrBusinessName) {
            var entityObjectItem = GetEntityObjectItem(entityOrBusinessName);
            if (entityObjectItem == null) {
                return null;
            }

            var schemaObject = GetSchemaInstance(entityObjectItem.Schema).GetSchemaObject(entityObjectItem.Name);
            // Only the first primary-key property is returned, so with a composite key the other
            // key columns are not reported.
            var schemaProperty = schemaObject.SchemaProperties.FirstOrDefault(t => t.IsPrimaryKey);
            return schemaProperty?.Name;
        }

        public string GetSchemaOfObject(string entityOrBusinessName) {
            var entityObjectItem = GetEntityObjectItem(entityOrBusinessName);
            if (entityObjectItem == null) {
                return null;
            }
            return entityObjectItem.Schema;
        }

        /// <summary>
        /// An unknown name yields a null schemaObject and returns null.
        /// </summary>
        public Type GetTypeOfObject(string entityOrBusinessName) {
            var schemaObject = GetSchemaObject(entityOrBusinessName);
            if (schemaObject == null) {
                return null;
            }
            // A cache hit can return null when an earlier search found no class.
            if (EntityObjectTypes.TryGetValue(schemaObject, out Type type)) {
                return type;
            }
            return LoadAndGetObjectType(schemaObject);
        }

        public Type GetTypeOfObject(UniSchemaObject schemaObject) {
            if (EntityObjectTypes.TryGetValue(schemaObject, out Type type)) {
                return type;
            }
            return LoadAndGetObjectType(schemaObject);
        }

        /// <summary>
        /// Matches a class deriving directly from EntityObject whose name equals the schema object
        /// name exactly. The result, null included, is cached, so the assembly is searched only
        /// once per schema object. Add cannot see a duplicate key, since both callers reach this
        /// only after TryGetValue misses.
        /// </summary>
        private Type LoadAndGetObjectType(UniSchemaObject schemaObject) {
            var schemaObjType = Assembly.GetAssembly(typeof(SECTION)).GetTypes().FirstOrDefault(type => (type.BaseType == typeof(EntityObject)) && (type.Name == schemaObject.Name));
            EntityObjectTypes.Add(schemaObject, schemaObjType);
            return schemaObjType;
        }

        /// <summary>
        /// Unknown names yield Guid.Empty.
        /// </summary>
        public Guid GetTableId(string entityOrBusinessName) {
            var entityObjectItem = GetEntityObjectItem(entityOrBusinessName);
            if (entityObjectItem == null) {
                return Guid.Empty;
            }
            return entityObjectItem.CompatibleObjectId;
        }

        public string GetPropertyNamePrefix(string entityOrBusinessName) {
            var entityObjectItem = GetEntityObjectItem(entityOrBusinessName);
            if (entityObjectItem == null) {
                return null;
            }
            return entityObjectItem.PropertyNamePrefix;
        }

        /// <summary>
        /// Uses the same routing as GetSchemaObject(EntityObjectItem): the three named schemas
        /// match exactly, and every other value, including null, gives WCUSER.
        /// </summary>
        private UniSchema GetSchemaInstance(string schemaName) {
            switch (schemaName) {
                case "WCCAT": return SchemaWCCAT;
                case "WCSYS": return SchemaWCSYS;
                case "WCMETA": return SchemaWCMETA;
                default: return SchemaWCUSER;
            }
        }

        private string LookupMappingColumnName(string schemaName, string objectName, string columnName) {
            // A mapping with a null CatalogColumn never matches; the first match in file order
            // wins.
            var mapItem = CatalogMappings.FirstOrDefault(t => (t.Schema == schemaName) && (t.ObjectName == objectName) && (t.CatalogColumn?.Equals(columnName, StringComparison.OrdinalIgnoreCase) ?? false));
            if (mapItem != null) {
                return mapItem.PropertyName;
            }
            return null;
        }

        /// <summary>
        /// Turns a column number into its enum member name and then into the schema's spelling.
        /// Example: for WCCAT_BASECODE, 10 gives "BC_Code" because Unknown is 0 and members count
        /// up by one. If no enum type exists, Enum.GetName throws ArgumentNullException, and that
        /// exception, like any other, makes this return null.
        /// </summary>
        public string GetCorrectCasePropertyName(string entityOrBusinessName, int propertyNo) {
            try {
                var propertyName = Enum.GetName(GetPropertyEnumerationType(entityOrBusinessName), propertyNo);
                if (propertyName == null) {
                    return null;
                }
                return GetCorrectCasePropertyName(entityOrBusinessName, propertyName, out var _);
            } catch {
                return null;
            }
        }
    }
}
