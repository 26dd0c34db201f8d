/*
 * Reads the native data types that four database providers report through their "DataTypes" schema
 * collection and stores them, together with fixed CLR-to-database type mappings, in definitions
 * that can be saved as XML. Each Collect method opens a connection and turns every schema row into
 * a UniDbType. It then sorts that list and adds the same three UniDbMapping entries before closing
 * the connection. UniDbDefinitions groups several definitions and reads or writes them as one XML
 * document through a serializer created once and shared. UniDbMapping and UniDbType each hold a
 * CLR Type that is not serialized and round-trip it through a type-name attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.IO;
using System.Xml;
using Oracle.DataAccess.Client;

namespace TORLATIX.UniDataProvider.UniDbTypeMapping
{
    /// <summary>
    /// One provider's definition: how it writes parameters and identifiers, the native types it
    /// reports, and the CLR types mapped onto them.
    /// </summary>
    [XmlType("DbDefinition")]
    public class UniDbDefinition
    {
        /// <summary>
        /// Builds the SQLite definition from the database file at fileDb; the file path is the only
        /// input, and the provider's own schema supplies every type entry.
        /// </summary>
        public static UniDbDefinition CollectSQLite(string fileDb)
        {
            SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder
            {
                DataSource = fileDb
            };
                // The connection string also sets SQLite format version 3, stores GUIDs as text
                // instead of binary, and uses UTF-16 text encoding.
                csb.Add("Version",3);
            csb.Add("BinaryGuid", false);
            csb.Add("UseUTF16Encoding", true);
            SQLiteConnection connection = new SQLiteConnection(csb.ConnectionString);
            UniDbDefinition definition = new UniDbDefinition
            {
                ProviderType = UniDataProviderType.SQLite,
                Name = connection.GetType().FullName
            };
            connection.Open();
            // GetSchema("DataTypes") returns one row per native type, with columns such as
            // TypeName, DataType, ColumnSize, CreateFormat and the literal prefix and suffix.
            DataTable schema = connection.GetSchema("DataTypes");

            foreach (DataRow dt in schema.AsEnumerable())
            {
                string createFormat = dt.Field<string>("CreateFormat");
                // Builds a composite format in which {0} stands for the value: with prefix "'" and
                // suffix "'" it becomes "'{0}'". If only one side is DBNull, that side becomes
                // empty, because DBNull converts to an empty string.
                string literalFormat = dt.IsNull("LiteralPrefix") && dt.IsNull("LiteralSuffix")
                    ? "{0}"
                    : $"{dt["LiteralPrefix"]}{{0}}{dt["LiteralSuffix"]}";
                UniDbType t = new UniDbType
                {
                    DataTypeName = dt.Field<string>("DataType"),
                    DbName = dt.Field<string>("TypeName"),
                    DbSize = dt.IsNull("ColumnSize") ? long.MaxValue : Convert.ToInt64(dt["ColumnSize"]),
                    DbTypeId = dt.Field<int>("ProviderDbType"),
                    DbSpecificationFormat = createFormat,
                    DbSpecificationParameters = dt.IsNull("CreateParameters")
                        ? null
                        : Convert.ToString(dt["CreateParameters"]),
                    DbLiteralFormat = literalFormat,
                    IsBestMatch = dt.Field<bool>("IsBestMatch")
                };
                definition.DbTypes.Add(t);
            }

            // The sort puts best-match types first, because true sorts after false and the order
            // is descending, and then sorts by name. For example, int(false), bit(true),
            // bigint(true) become bigint, bit, int. The sorted result replaces the list.
            definition.DbTypes =
                definition.DbTypes.OrderByDescending(t => t.IsBestMatch).ThenBy(t => t.DbName).ToList();
            UniDbMapping mapping;
            // These three mappings do not depend on the schema read above and are added in the
            // same form by every Collect method.
            mapping = new UniDbMapping {MapDbTypeName = "bit", DataTypeName = "Boolean"};
            definition.Mappings.Add(mapping);
            // Maps Decimal to decimal with 38 digits of precision, 4 of them after the decimal
            // point.
            mapping = new UniDbMapping { MapDbTypeName = "decimal", DataTypeName = "Decimal", NumPrecision = 38, NumScale = 4};
            definition.Mappings.Add(mapping);
            // Int32.MaxValue is stored in the long TextMaxLength and stands for an unbounded
            // nvarchar length.
            mapping = new UniDbMapping { MapDbTypeName = "nvarchar", DataTypeName = "String", TextMaxLength = Int32.MaxValue};
            definition.Mappings.Add(mapping);
            connection.Close();

            return definition;
        }

        /// <summary>
        /// Builds the SQL Server Compact definition from the database file at fileDb, following the
        /// same row conversion, sort and mappings as CollectSQLite.
        /// </summary>
        public static UniDbDefinition CollectSqlCe(string fileDb)
        {
            SqlCeConnection connection =
                new SqlCeConnection(
                    $@"Data source=""{fileDb}"";Max Database Size=4091;Persist Security Info=False;");
            UniDbDefinition definition = new UniDbDefinition
            {
                ProviderType = UniDataProviderType.SqlCe,
                Name = connection.GetType().FullName
            };
            connection.Open();
            DataTable schema = connection.GetSchema("DataTypes");

            foreach (DataRow dt in schema.AsEnumerable())
            {
                string createFormat = dt.Field<string>("CreateFormat");
                string literalFormat = dt.IsNull("LiteralPrefix") && dt.IsNull("LiteralSuffix")
                    ? "{0}"
                    : $"{dt["LiteralPrefix"]}{{0}}{dt["LiteralSuffix"]}";
                UniDbType t = new UniDbType
                {
                    DataTypeName = dt.Field<string>("DataType"),
                    DbName = dt.Field<string>("TypeName"),
                    DbSize = dt.IsNull("ColumnSize") ? long.MaxValue : Convert.ToInt64(dt["ColumnSize"]),
                    DbTypeId = dt.Field<int>("ProviderDbType"),
                    DbSpecificationFormat = createFormat,
                    DbSpecificationParameters = dt.IsNull("CreateParameters")
                        ? null
                        : Convert.ToString(dt["CreateParameters"]),
                    DbLiteralFormat = literalFormat,
                    IsBestMatch = dt.Field<bool>("IsBestMatch")
                };
                definition.DbTypes.Add(t);
            }

            definition.DbTypes =
                definition.DbTypes.OrderByDescending(t => t.IsBestMatch).ThenBy(t => t.DbName).ToList();
            UniDbMapping mapping;
            mapping = new UniDbMapping {MapDbTypeName = "bit", DataTypeName = "Boolean"};
            definition.Mappings.Add(mapping);
            mapping = new UniDbMapping { MapDbTypeName = "decimal", DataTypeName = "Decimal", NumPrecision = 38, NumScale = 4};
            definition.Mappings.Add(mapping);
            mapping = new UniDbMapping { MapDbTypeName = "nvarchar", DataTypeName = "String", TextMaxLength = Int32.MaxValue};
            definition.Mappings.Add(mapping);
            connection.Close();

            return definition;
        }

        /// <summary>
        /// Builds the SQL Server definition from the server and login set in the builder below. The
        /// finally block closes the connection even when opening it or reading the schema throws.
        /// </summary>
        public static UniDbDefinition CollectSqlServer()
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder
            {
                DataSource = @"LOCALHOST\SQLEXPRESS2017",
                UserID = "sa",
                Password = "<password>",
            };
            SqlConnection connection =
                new SqlConnection(csb.ConnectionString);
            UniDbDefinition definition = new UniDbDefinition
            {
                ProviderType = UniDataProviderType.SqlServer,
                Name = connection.GetType().FullName
            };
            try
            {
            connection.Open();
            DataTable schema = connection.GetSchema("DataTypes");

            foreach (DataRow dt in schema.AsEnumerable())
            {
                string createFormat = dt.Field<string>("CreateFormat");
                string literalFormat = dt.IsNull("LiteralPrefix") && dt.IsNull("LiteralSuffix")
                    ? "{0}"
                    : $"{dt["LiteralPrefix"]}{{0}}{dt["LiteralSuffix"]}";
                UniDbType t = new UniDbType
                {
                    DataTypeName = dt.Field<string>("DataType"),
                    DbName = dt.Field<string>("TypeName"),
                    DbSize = dt.IsNull("ColumnSize") ? long.MaxValue : Convert.ToInt64(dt["ColumnSize"]),
                    DbTypeId = dt.Field<int>("ProviderDbType"),
                    DbSpecificationFormat = createFormat,
                    DbSpecificationParameters = dt.IsNull("CreateParameters")
                        ? null
                        : Convert.ToString(dt["CreateParameters"]),
                    DbLiteralFormat = literalFormat,
                    IsBestMatch = !dt.IsNull("IsBestMatch") && dt.Field<bool>("IsBestMatch")
                };
                definition.DbTypes.Add(t);
            }

            definition.DbTypes =
                definition.DbTypes.OrderByDescending(t => t.IsBestMatch).ThenBy(t => t.DbName).ToList();
            UniDbMapping mapping;
            mapping = new UniDbMapping {MapDbTypeName = "bit", DataTypeName = "Boolean"};
            definition.Mappings.Add(mapping);
            mapping = new UniDbMapping
                {MapDbTypeName = "decimal", DataTypeName = "Decimal", NumPrecision = 38, NumScale = 4};
            definition.Mappings.Add(mapping);
            mapping = new UniDbMapping
                {MapDbTypeName = "nvarchar", DataTypeName = "String", TextMaxLength = Int32.MaxValue};
            definition.Mappings.Add(mapping);
            }
            finally
            {
                connection.Close();
            }
            return definition;
        }

        /// <summary>
        /// Builds the Oracle definition in the same way as the SQL Server one. It also replaces the
        /// default parameter and identifier formats with Oracle syntax.
        /// </summary>
        public static UniDbDefinition CollectOracle()
        {
            OracleConnectionStringBuilder csb = new OracleConnectionStringBuilder
            {
                DataSource =
                    "(DESCRIPTION = (ADDRESS = (PROTOCOL = TCP)(HOST = dbserver.example)(PORT = 1521))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = XE)))",
                UserID = "SYSTEM",
                Password = "<password>"
            };
            OracleConnection connection = new OracleConnection(csb.ConnectionString);
            UniDbDefinition definition = new UniDbDefinition
            {
                ProviderType = UniDataProviderType.Oracle,
                ParameterFormat = ":{0}",
                IdentifierFormat = "\"{0}\"",
                Name = connection.GetType().FullName
            };
            try
            {
            connection.Open();
            DataTable schema = connection.GetSchema("DataTypes");

            foreach (DataRow dt in schema.AsEnumerable())
            {
                string createFormat = dt.Field<string>("CreateFormat");
                string literalFormat = dt.IsNull("LiteralPrefix") && dt.IsNull("LiteralSuffix")
                    ? "{0}"
                    : $"{dt["LiteralPrefix"]}{{0}}{dt["LiteralSuffix"]}";
                UniDbType t = new UniDbType
                {
                    DataTypeName = dt.Field<string>("DataType"),
                    DbName = dt.Field<string>("TypeName"),
                    DbSize = dt.IsNull("ColumnSize") ? long.MaxValue : Convert.ToInt64(dt["ColumnSize"]),
                    DbTypeId = dt.Field<int>("ProviderDbType"),
                    DbSpecificationFormat = createFormat,
                    DbSpecificationParameters = dt.IsNull("CreateParameters")
                        ? null
                        : Convert.ToString(dt["CreateParameters"]),
                    DbLiteralFormat = literalFormat,
                    IsBestMatch = !dt.IsNull("IsBestMatch") && dt.Field<bool>("IsBestMatch")
                };
                definition.DbTypes.Add(t);
            }

            definition.DbTypes =
                definition.DbTypes.OrderByDescending(t => t.IsBestMatch).ThenBy(t => t.DbName).ToList();
            UniDbMapping mapping;
            mapping = new UniDbMapping {MapDbTypeName = "bit", DataTypeName = "Boolean"};
            definition.Mappings.Add(mapping);
            mapping = new UniDbMapping
                {MapDbTypeName = "decimal", DataTypeName = "Decimal", NumPrecision = 38, NumScale = 4};
            definition.Mappings.Add(mapping);
            mapping = new UniDbMapping
                {MapDbTypeName = "nvarchar", DataTypeName = "String", TextMaxLength = Int32.MaxValue};
            definition.Mappings.Add(mapping);
            }
            finally
            {
                connection.Close();
            }
            return definition;
        }


        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public UniDataProviderType ProviderType { get; set; }
        [XmlAttribute] public string ParameterFormat { get; set; } = "@{0}";
        /// <summary>
        /// Composite format for quoting identifiers; the default wraps a name in square brackets,
        /// for example [Name].
        /// </summary>
        [XmlAttribute] public string IdentifierFormat { get; set; } = "[{0}]";
        public List<UniDbMapping> Mappings { get; set; } = new List<UniDbMapping>();
        public List<UniDbType> DbTypes { get; set; } = new List<UniDbType>();
    }

    /// <summary>
    /// Root of the XML document; every definition is written as a DbDefinition element directly
    /// under it.
    /// </summary>
    [XmlRoot("ValvaRiaDbDefinitions")]
    public class UniDbDefinitions
    {
        /// <summary>
        /// Shared by all instances; InitializeSerializer sets this field and _writerSettings
        /// together, so both are non-null after its first call.
        /// </summary>
        private static XmlSerializer _serializer;
        private static XmlWriterSettings _writerSettings;


        /// <summary>
        /// Creates the serializer and writer settings once; later calls return at once because
        /// _serializer is already set.
        /// </summary>
        private static void InitializeSerializer()
        {
            if (_serializer != null)
            {
                return;
            }

            _serializer = new XmlSerializer(typeof(UniDbDefinitions));
            _writerSettings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "    ",
                NewLineChars = Environment.NewLine
            };
        }

        /// <summary>
        /// Reads the whole XML file at xmlFile into a new UniDbDefinitions. The reader is disposed
        /// even if Deserialize throws on content that does not match the types.
        /// </summary>
        public static UniDbDefinitions CreateFromXml(string xmlFile)
        {
            InitializeSerializer();

            UniDbDefinitions deserializedObject = null;

            using (XmlReader reader = XmlReader.Create(xmlFile))
            {
                deserializedObject = (UniDbDefinitions) _serializer.Deserialize(reader);
            }

            return deserializedObject;
        }

        /// <summary>
        /// Writes this object to xmlFile and returns true. It returns false without touching the
        /// file when the file exists and overwrite is false.
        /// </summary>
        public bool SaveAsXml(string xmlFile, bool overwrite = true)
        {
            if (File.Exists(xmlFile) && !overwrite)
            {
                return false;
            }

            InitializeSerializer();
            // Deletes the old file first, so the new document replaces it completely.
            if (File.Exists(xmlFile))
            {
                File.Delete(xmlFile);
            }

            using (XmlWriter writer = XmlWriter.Create(xmlFile, _writerSettings))
            {
                _serializer.Serialize(writer, this);
            }

            return true;
        }

        /// <summary>
        /// XmlElement on the list writes each item as a direct DbDefinition child, with no wrapping
        /// list element.
        /// </summary>
        [XmlElement("DbDefinition")] public List<UniDbDefinition> DatabaseDefinitions { get; set; } = new List<UniDbDefinition>();
    }

    /// <summary>
    /// Links a CLR type to a native type name, with optional size limits that are written only when
    /// set.
    /// </summary>
    [XmlType("DbMapping")]
    public class UniDbMapping
    {
        /// <summary>
        /// Not serialized itself; it is saved and restored through DataTypeName.
        /// </summary>
        [XmlIgnore] public Type DataType { get; set; }

        [XmlAttribute]
        public string DataTypeName
        {
            // Returns the short type name, for example "Boolean" for System.Boolean, not the full
            // name.
            get => DataType?.Name;
            set
            {
                if (value == null)
                {
                    DataType = null;
                    return;
                }

                // A name containing a dot is resolved as given; otherwise "System." is prefixed,
                // so "Decimal" resolves to System.Decimal. Type.GetType returns null for a name it
                // cannot resolve, which leaves DataType null.
                if (value.Contains("."))
                {
                    DataType = Type.GetType(value);
                }
                else
                {
                    DataType = Type.GetType($"System.{value}");
                }
            }
        }

        [XmlAttribute] public string MapDbTypeName { get; set; }

        /// <summary>
        /// XmlSerializer calls ShouldSerialize methods by naming convention; -1 marks an unset
        /// value, so the bit mapping writes neither Precision nor Scale.
        /// </summary>
        public bool ShouldSerializeNumPrecision()
        {
            return NumPrecision != -1;
        }

        [XmlAttribute("Precision")]
        public int NumPrecision { get; set; } = -1;

        public bool ShouldSerializeNumScale()
        {
            return NumScale != -1;
        }

        [XmlAttribute("Scale")]
        public int NumScale { get; set; } = -1;

        /// <summary>
        /// The nvarchar mapping writes MaxLength because its length is Int32.MaxValue, not -1.
        /// </summary>
        public bool ShouldSerializeTextMaxLength()
        {
            return TextMaxLength != -1;
        }

        [XmlAttribute("MaxLength")]
        public long TextMaxLength { get; set; } = -1;

        /// <summary>
        /// Size is never set by the Collect methods, so it stays at -1 there and is left out of
        /// their XML.
        /// </summary>
        public bool ShouldSerializeSize()
        {
            return Size != -1;
        }
        [XmlAttribute("Size")]
        public int Size { get; set; } = -1;
    }

    /// <summary>
    /// One native type as reported in a provider's DataTypes schema row.
    /// </summary>
    [XmlType("DbType")]
    public class UniDbType
    {
        [XmlAttribute] public string DbName { get; set; }
        /// <summary>
        /// long.MaxValue when the provider reported no ColumnSize for the type.
        /// </summary>
        [XmlAttribute] public long DbSize { get; set; }
        [XmlAttribute] public int DbTypeId { get; set; }
        /// <summary>
        /// Taken from the CreateFormat column; DbSpecificationParameters holds the matching
        /// CreateParameters text or null.
        /// </summary>
        [XmlAttribute] public string DbSpecificationFormat { get; set; }
        [XmlAttribute] public string DbSpecificationParameters { get; set; }
        /// <summary>
        /// Composite format that wraps a value in the type's literal prefix and suffix; "{0}" when
        /// the provider reports neither.
        /// </summary>
        [XmlAttribute] public string DbLiteralFormat { get; set; }

        [XmlIgnore] public Type DataType { get; set; }

        [XmlAttribute]
        public string DataTypeName
        {
            // Same short-name round trip as UniDbMapping.DataTypeName, with the same "System."
            // prefix for names without a dot.
            get => DataType?.Name;
            set
            {
                if (value == null)
                {
                    DataType = null;
                    return;
                }

                if (value.Contains("."))
                {
                    DataType = Type.GetType(value);
                }
                else
                {
                    DataType = Type.GetType($"System.{value}");
                }
            }
        }

        /// <summary>
        /// Drives the sort order in the Collect methods, where best-match entries come first.
        /// </summary>
        [XmlAttribute] public bool IsBestMatch { get; set; }
    }
}
