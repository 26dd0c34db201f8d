/*
 * Loads geographic features and their column lists through a TatukGIS connection file. The
 * constructor parses that file into a key/value dictionary. When a [Versioned] key is present,
 * every load goes to SQL Server, querying the configured layer with the ADONET connection string.
 * Otherwise loads go through a TatukGIS viewer that opens the file and reads its first layer.
 * Either path turns each record into a GeoObject with one GeoValue per mapped field, and the layer
 * path also adds the supplied OBJECTID and the start and end coordinates.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;
using TatukGIS.NDK.WinForms;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.GeoDb
{
    internal partial class GeoDatabaseLoaderTatukGis : IGeoDatabaseLoader
    {
        /// <summary>
        /// Filled once by ReadTatukConnectionFile; lookups use exact, case-sensitive key matching.
        /// </summary>
        private Dictionary<string, string> _geoDbConnDetails = new Dictionary<string, string>();
        private string _configPath;
        private string _tableName;
        /// <summary>
        /// _tableName and _tableFullPath stay null when the file has no Layer key.
        /// </summary>
        private string _tableFullPath;
        private readonly ILogger _logger = Logger.Get<GeoDatabaseLoaderTatukGis>(VXComponent.DataExchange);

        private const string VERSIONED = "[Versioned]";
        private const string CONN_STRING = "ADONET";

        public bool ShowGeometryFieldSelection { get { return IsDataVersioned; } }
        private string ConnectionString
        {
            get
            {
                string ret;
                if (!_geoDbConnDetails.TryGetValue(CONN_STRING, out ret))
                    return string.Empty;
                return ret;
            }
        }
        /// <summary>
        /// Only the presence of the key matters: a [Versioned] line turns this on whether or not it
        /// carries a value.
        /// </summary>
        private bool IsDataVersioned
        {
            get
            {
                string val;
                return _geoDbConnDetails.TryGetValue(VERSIONED, out val);
            }
        }

        public GeoDatabaseLoaderTatukGis(string configPath = null)
        {
            // A blank path falls back to the same setting the factory uses. The file is parsed
            // right away, so a missing file makes construction throw.
            _configPath = string.IsNullOrWhiteSpace(configPath) ? ((TORLATIX.Core.BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingString("DatabaseConnectionCityWorks_GeoDatabase", string.Empty) : configPath;
            ReadTatukConnectionFile();
        }

        public IList<GeoObject> LoadValuesFromGeodatabase(IList<GeoValueParameter> geoValuesMapping, string whereCondition, string objectId)
        {
            try
            {
                // objectId is used only on the layer path; the SQL path ignores it.
                return IsDataVersioned ? LoadDataFromView(geoValuesMapping, whereCondition) :
                                         LoadDataFromTable(geoValuesMapping, whereCondition, objectId);
            }
            catch (System.Exception ex)
            {
                // Any load failure is logged and shown in a message box, and the caller receives
                // an empty list, just as for a query that matches nothing.
                _logger.Exception(ex, "Error while loading data");
                VXMessageBox.Show("Error while loading data: \n " + ex.Message, "Import failed");
            }
            return new List<GeoObject>();
        }

        private void ReadTatukConnectionFile()
        {
            using (StreamReader reader = new StreamReader(_configPath))
            {
                while (!reader.EndOfStream)
                {
                    // Splitting into at most two parts keeps any '=' inside the value. For
                    // example, ADONET=Server=x;Database=y is stored under key ADONET with value
                    // Server=x;Database=y.
                    var line = reader.ReadLine().Split(new char[] { '=' }, 2);

                    // A line without '=' becomes a key with an empty value, which is how flags
                    // like [Versioned] are stored. Blank lines are skipped, and a repeated key
                    // makes Dictionary.Add throw.
                    if (line.Count() > 1)
                        _geoDbConnDetails.Add(line[0], line[1]);
                    else if (line.Count() == 1 && !string.IsNullOrEmpty(line[0]))
                        _geoDbConnDetails.Add(line[0], string.Empty);
                }
            }

            string layerInfo;
            if (_geoDbConnDetails.TryGetValue("Layer", out layerInfo))
            {
                // A value like Pipes;dbo gives table name Pipes and full path dbo.Pipes; anything
                // after a second ';' is ignored. A value without ';' is used as both.
                if (layerInfo.Contains(";"))
                {
                    string[] temp = layerInfo.Split(';');
                    _tableFullPath = temp[1] + "." + temp[0];
                    _tableName = temp[0];
                }
                else
                {
                    _tableName = layerInfo;
                    _tableFullPath = layerInfo;
                }
            }
        }

        private List<GeoObject> LoadDataFromTable(IList<GeoValueParameter> geoValuesMapping, string whereCondition, string objectId)
        {
            var geoObjects = new List<GeoObject>();
            using (TGIS_ViewerBmp viewer = new TGIS_ViewerBmp())
            {
                // The viewer opens the connection file itself, and its first item is read as the
                // vector layer.
                viewer.Open(_configPath);
                var layer = viewer.Items[0] as TatukGIS.NDK.TGIS_LayerVector;

                // Loop visits the shapes inside the whole layer extent that also satisfy
                // whereCondition, so the only real filter is the condition.
                var shapes = layer.Loop(layer.Extent, whereCondition);
                var shapeEnum = shapes.GetEnumerator();
                while (shapeEnum.MoveNext())
                {
                    var curr = shapeEnum.GetCurrent() as TatukGIS.NDK.TGIS_Shape;

                    geoObjects.Add(ExtractValuesFromShape(curr, geoValuesMapping, objectId));
                }
            }
            return geoObjects;
        }

        private List<GeoObject> LoadDataFromView(IList<GeoValueParameter> geoValuesMapping, string whereCondition)
        {
            var geoObjects = new List<GeoObject>();
            // Validation runs before connecting, so a missing ADONET or Layer key fails with a
            // readable message instead of an SQL error.
            CheckConnectionConfig();

            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                // whereCondition is appended exactly as given after WHERE, so the caller must pass
                // a complete SQL boolean expression.
                command.CommandText = "SELECT * FROM " + _tableFullPath + " WHERE " + whereCondition;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var geoObj = ReadGeoRecord(geoValuesMapping, reader);

                        //Add geometry info to as WKT text
                        var shapeField = geoValuesMapping.FirstOrDefault(mapping => mapping.Name == "GeometryField=True");
                        // The geometry mapping is found by its Name being the literal text
                        // GeometryField=True; if no mapping has that name, null is passed on.
                        GetDataFromShapeWKT(geoObj, shapeField);

                        geoObjects.Add(geoObj);
                    }
                }
            }
            return geoObjects;
        }

        /// <summary>
        /// Check current input from connection file. 
        /// If something is missing or wrong log info to the user and throw exception
        /// </summary>
        private void CheckConnectionConfig()
        {
            string conStr;
            if (!_geoDbConnDetails.TryGetValue(CONN_STRING, out conStr))
                throw new System.Exception("Connection string missing in Tatuk configuration file. Cannot connect to database.");

            string layerName;
            if (!_geoDbConnDetails.TryGetValue("Layer", out layerName))
                throw new System.Exception("Layer name missing in Tatuk configuration file. Cannot localize data.");
        }

        private GeoObject ReadGeoRecord(IList<GeoValueParameter> geoValuesMapping, SqlDataReader dbReader)
        {
            var geoObj = new GeoObject();
            for (int i = 0; i < dbReader.FieldCount; i++)
            {
                string columnName = dbReader.GetName(i);

                // Each column is matched to the first mapping with the same GeoFieldName, compared
                // exactly. Unmapped columns are skipped, and values keep their database type, with
                // DBNull for SQL NULL.
                var parameter = geoValuesMapping.Where(mapping => mapping.GeoFieldName == columnName).FirstOrDefault();
                if (parameter != null)
                {
                    geoObj.Values.Add(new GeoValue
                    {
                        Name = parameter.Name,
                        GeoFieldName = parameter.GeoFieldName,
                        GeoFieldValue = dbReader.GetValue(i)
                    });
                }
            }
            return geoObj;
        }

        public IList<GeoColumnInfo> LoadColumnNamesForFeatureClass()
        {
            // Uses the same versioned switch as loading, so column names come from the same source
            // as the data.
            return IsDataVersioned ? LoadColumnNamesFromView() : LoadColumnNamesFromTable();
        }

        private IList<GeoColumnInfo> LoadColumnNamesFromView()
        {
            CheckConnectionConfig();
            IList<GeoColumnInfo> retValue = new System.Collections.Generic.List<GeoColumnInfo>();
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = "EXEC SP_COLUMNS @tableName";
                // A missing table name is sent as DBNull, because a parameter whose value is null
                // is not sent to the server at all.
                command.Parameters.AddWithValue("@tableName", (object)_tableName ?? System.DBNull.Value);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        retValue.Add(new GeoColumnInfo()
                        {
                            ColumnName = (string)reader["COLUMN_NAME"],
                            TypeName = (string)reader["TYPE_NAME"]
                        });
                    }
                }
            }
            return retValue;
        }

        private IList<GeoColumnInfo> LoadColumnNamesFromTable()
        {
            var retValue = new List<GeoColumnInfo>();
            using (TGIS_ViewerBmp viewer = new TGIS_ViewerBmp())
            {
                viewer.Open(_configPath);
                var layer = viewer.Items[0] as TatukGIS.NDK.TGIS_LayerVector;

                for (int i = 0; i < layer.Fields.Count; i++)
                {
                    retValue.Add(new GeoColumnInfo()
                    {
                        ColumnName = layer.FieldInfo(i).NewName,
                        TypeName = layer.FieldInfo(i).FieldType.ToString()
                    });
                }
            }
            return retValue;
        }

        public LoaderType LoaderType()
        {
            return DataExchange.DbToXml.GeoDb.LoaderType.TatukLoader;
        }

        private GeoObject ExtractValuesFromShape(TatukGIS.NDK.TGIS_Shape shape, IList<GeoValueParameter> parameters, string objectId)
        {
            var retValue = new GeoObject();

            // OBJECTID is left out of the shape lookup and appended afterwards from the objectId
            // argument. It is always added, carrying the caller's value whatever the shape holds.
            foreach (var par in parameters.Where(x => x.Name != "OBJECTID"))
            {
                retValue.Values.Add(GetValue(shape, par));
            }

            retValue.Values.Add(new GeoValue()
            {
                Name = "OBJECTID",
                GeoFieldName = "OBJECTID",
                GeoFieldValue = objectId
            });

            GetCoordinates(shape, retValue);

            return retValue;
        }

        private void GetCoordinates(TatukGIS.NDK.TGIS_Shape shape, GeoObject geoObj)
        {
            // Coordinates are turned into text with the current culture, so the decimal separator
            // depends on the machine's settings.
            var start = shape.GetFirstPoint3D();
            geoObj.Values.Add(new GeoValue { Name = "StartX", GeoFieldValue = start.X.ToString() });
            geoObj.Values.Add(new GeoValue { Name = "StartY", GeoFieldValue = start.Y.ToString() });
            geoObj.Values.Add(new GeoValue { Name = "StartZ", GeoFieldValue = start.Z.ToString() });

            var end = shape.GetLastPoint3D();
            geoObj.Values.Add(new GeoValue { Name = "LastX", GeoFieldValue = end.X.ToString() });
            geoObj.Values.Add(new GeoValue { Name = "LastY", GeoFieldValue = end.Y.ToString() });
            geoObj.Values.Add(new GeoValue { Name = "LastZ", GeoFieldValue = end.Z.ToString() });
        }

        private GeoValue GetValue(TatukGIS.NDK.TGIS_Shape shape, GeoValueParameter par)
        {
            // A null field value becomes an empty string, so every mapping yields exactly one
            // GeoValue.
            var value = shape.GetField(par.GeoFieldName);
            var geoVal = new GeoValue()
            {
                Name = par.Name,
                GeoFieldName = par.GeoFieldName,
                GeoFieldValue = value != null ? value.ToString() : ""
            };

            // A mapping named Shape receives the whole geometry as WKT in place of the field
            // value.
            if (geoVal.Name == "Shape")
            {
                geoVal.GeoFieldValue = shape.ExportToWKT();
            }
            // DATE_CCTV text is parsed with DateTime.Parse under the current culture and stored as
            // a DateTime. Text that does not parse throws FormatException, which
            // LoadValuesFromGeodatabase catches, returning an empty list.
            if (geoVal.GeoFieldName.Equals("DATE_CCTV") && (geoVal.GeoFieldValue != null) && (geoVal.GeoFieldValue.ToString() != ""))
            {
                geoVal.GeoFieldValue = System.DateTime.Parse(geoVal.GeoFieldValue.ToString());
            }
            return geoVal;
        }
    }
}
