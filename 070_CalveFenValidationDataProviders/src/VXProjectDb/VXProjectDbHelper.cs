using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.DataProviders.VXProjectDb
{
    /// <summary>
    /// Provides a helper class to read geometry data from a VX project database.
    /// </summary>
    internal class VXProjectDbHelper
    {
        private readonly Dictionary<Guid, NodeGeometry> _nodeGeometries = new Dictionary<Guid, NodeGeometry>();
        private readonly Dictionary<Guid, PointData3D> _mainlineConnectionPoints = new Dictionary<Guid, PointData3D>();

        /// <summary>
        /// Initializes a new instance of the <see cref="VXProjectDbHelper"/> class.
        /// </summary>
        /// <param name="dbConnection">The database connection to the project database.</param>
        public VXProjectDbHelper(IDbConnection dbConnection)
        {
            // The connection is owned by the caller. This class opens and closes it as needed but
            // never disposes it.
            DbConnection = dbConnection;
        }

        internal IDbConnection DbConnection { get; private set; }

        /// <summary>
        /// Reads all property values from a given database command.
        /// </summary>
        /// <param name="query">The query to execute.</param>
        /// <returns>An enumeration with all property values.</returns>
        private IEnumerable<object[]> ReadDatabaseValues(string query)
        {
            // The state is captured before opening, so a connection the caller opened is left open
            // and only one opened here is closed again.
            bool conWasOpen = DbConnection.State == ConnectionState.Open;

            // open database connection
            if (!conWasOpen)
            {
                DbConnection.Open();
            }

            try
            {
                using (var command = DbConnection.CreateCommand())
                {
                    command.CommandText = query;

                    // read the property values
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row gets a new array because the yielded arrays are kept by callers
                            // (one of them materializes all rows). Reusing a single buffer would make
                            // every kept row show the last row's values.
                            object[] fieldValues = new object[reader.FieldCount];
                            reader.GetValues(fieldValues);

                            for (int i = 0; i < fieldValues.Length; i++)
                            {
                                // DBNull is turned into null so the GetValue and GetNullableValue
                                // helpers see one null form for empty columns.
                                if (fieldValues[i] is System.DBNull)
                                {
                                    fieldValues[i] = null;
                                }
                            }

                            yield return fieldValues;
                        }
                    }
                }
            }
            finally
            {
                // close the database connection
                if (!conWasOpen)
                {
                    // This line is reached when the enumeration ends, is disposed early or
                    // throws, because the method is an iterator. A connection opened here stays
                    // open until the enumeration is finished.
                    DbConnection.Close();
                }
            }
        }

        /// <summary>
        /// Gets the measurement meta data from the project database.
        /// </summary>
        internal IEnumerable<MeasurementGeometry> GetMeasurementGeometries()
        {
            // ensure that all geometry data is already loaded
            EnsureNodeGeometriesAreLoaded();
            // Both caches are filled before the main query starts. Loading them inside the loop
            // would run a second query while this reader is still open on the same connection.
            EnsureMainlineConnectionPointsAreLoaded();

            // define the list of properties to query for
            List<string> propertyNames = new List<string>
            {
                "OBJ_PK",           // guid
                "OBJ_Type",         // string
                "OBJ_Key",          // string: The name of the pipeline
                "OBJ_FromNode_REF", // guid (reference to NODE.OBJ_PK)
                "OBJ_ToNode_REF",   // guid (reference to NODE.OBJ_PK)
                "OBJ_Size1",        // decimal: The pipeline diameter or height
                "OBJ_Size2",        // decimal: The pipeline width
                "OBJ_Length",       // decimal
                "OBJ_FromNodeDepth", // decimal
                "OBJ_ToNodeDepth",  // decimal
                "OBJ_FromNodeInvert", // decimal
                "OBJ_ToNodeInvert", // decimal
                "OBJ_Shape_WKT",    // WKT
                "MES_PK",           // guid (measurement primary key)
                "MES_Method",       // string
                "MES_Date",         // iso date/time
                "MES_TxtValues",    // string
            };

            // define the database query text
            string queryText =
                "SELECT " + string.Join(", ", propertyNames) + " " +
                "FROM SECMES " +
                "INNER JOIN SECINSP ON MES_Inspection_FK = INS_PK " +
                "INNER JOIN SECTION ON INS_Section_FK = OBJ_PK " + 
                "WHERE MES_Type = '3DGS' AND OBJ_Deleted IS NULL AND INS_Deleted IS NULL AND MES_Deleted IS NULL";

            // read the property values
            var values = ReadDatabaseValues(queryText).ToArray();

            // create a measurement geometry object for each property value set
            foreach (var fieldValues in values)
            {
                // get the nodes (on this pipeline)
                Guid? usNodeGuid = fieldValues.GetNullableValue<Guid>(propertyNames.IndexOf("OBJ_FromNode_REF"));
                // A null reference skips the lookup, so the connection carries only the depth and
                // invert values from the section row.
                Guid? dsNodeGuid = fieldValues.GetNullableValue<Guid>(propertyNames.IndexOf("OBJ_ToNode_REF"));

                NodeGeometry usNode = null, dsNode = null;
                // A reference to a missing or deleted node leaves the node null. The node name
                // then becomes null too, with no error raised.
                if (usNodeGuid.HasValue) { _nodeGeometries.TryGetValue(usNodeGuid.Value, out usNode); }
                if (dsNodeGuid.HasValue) { _nodeGeometries.TryGetValue(dsNodeGuid.Value, out dsNode); }

                // get the start point of a lateral connection
                // (we use the diameter of the larger opening, to define at least a minimum distance in 2D directly outside the main-line)
                decimal pipelineDiameter = Math.Max(fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_Size1")) ?? 0,
                                                    fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_Size2")) ?? 0);

                // The cache is keyed by the lateral section's OBJ_PK, taken from
                // OBS_LateralSection_REF. Sections that are not a lateral keep a null connection
                // point.
                _mainlineConnectionPoints.TryGetValue(fieldValues.GetValue<Guid>(propertyNames.IndexOf("OBJ_PK")), out PointData3D pointMainlineConnection);

                // create and return a new data object
                MeasurementGeometry geometry = new MeasurementGeometry
                {
                    Id = fieldValues.GetValue<Guid>(propertyNames.IndexOf("MES_PK")),
                    Method = fieldValues.GetValue<string>(propertyNames.IndexOf("MES_Method")),
                    Timestamp = fieldValues.GetValue<DateTime>(propertyNames.IndexOf("MES_Date")),

                    PipelineId = fieldValues.GetValue<Guid>(propertyNames.IndexOf("OBJ_PK")),
                    PipelineType = fieldValues.GetValue<string>(propertyNames.IndexOf("OBJ_Type")) ?? "SEC",
                    Name = fieldValues.GetValue<string>(propertyNames.IndexOf("OBJ_Key")),
                    Diameter = pipelineDiameter,
                    Length = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_Length")),

                    USNodeName = usNode?.Name,
                    DSNodeName = dsNode?.Name,

                    PointMainlineConnection = pointMainlineConnection,
                };
                // The connection objects are taken from the constructed geometry and filled in
                // place here. They are not assigned by the object initializer.
                geometry.USNodeConnection.Node = usNode;
                geometry.USNodeConnection.Depth = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_FromNodeDepth"));
                geometry.USNodeConnection.InvertLevel = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_FromNodeInvert"));

                geometry.DSNodeConnection.Node = dsNode;
                geometry.DSNodeConnection.Depth = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_ToNodeDepth"));
                geometry.DSNodeConnection.InvertLevel = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_ToNodeInvert"));

                string valuesText = fieldValues.GetValue<string>(propertyNames.IndexOf("MES_TxtValues"));
                if (!string.IsNullOrEmpty(valuesText))
                {
                    // The measured points come from MES_TxtValues, not from the section's
                    // OBJ_Shape_WKT. OBJ_Shape_WKT is queried but not used for measurements.
                    List<PointData3D> points = ShapeWktParser.GetAllPoints(valuesText);
                    if (points?.Count > 0)
                    {
                        // Points are assigned only when parsing yields at least one point.
                        // Otherwise the default value of Points stays in place.
                        geometry.Points = new PointCollection(points);
                    }
                }

                // The results are yielded lazily. Each enumeration of the returned sequence runs
                // the query again, while the caches are reused.
                yield return geometry;
            }
        }

        /// <summary>
        /// Gets the pipeline meta data from the project database.
        /// </summary>
        internal IEnumerable<PipelineGeometry> GetPipelineGeometries()
        {
            // ensure that all geometry data is already loaded
            EnsureNodeGeometriesAreLoaded();
            // Both caches are loaded before the lazy SECTION reader is opened. The Ensure methods
            // would otherwise run their own readers on the same connection while this one is
            // active.
            EnsureMainlineConnectionPointsAreLoaded();

            // define the list of properties to query for
            List<string> propertyNames = new List<string>
            {
                "OBJ_PK",           // guid
                "OBJ_Type",         // string
                "OBJ_Key",          // string: The name of the pipeline
                "OBJ_FromNode_REF", // guid (reference to NODE.OBJ_PK)
                "OBJ_ToNode_REF",   // guid (reference to NODE.OBJ_PK)
                "OBJ_Size1",        // decimal: The pipeline diameter or height
                "OBJ_Size2",        // decimal: The pipeline width
                "OBJ_Length",       // decimal
                "OBJ_FromNodeDepth", // decimal
                "OBJ_ToNodeDepth",  // decimal
                "OBJ_FromNodeInvert", // decimal
                "OBJ_ToNodeInvert", // decimal
                "OBJ_Shape_WKT",    // WKT
            };

            // define the database query text
            string queryText = "SELECT " + string.Join(", ", propertyNames) + " " +
                               "FROM SECTION WHERE OBJ_Deleted IS NULL";

            // read the property values
            var values = ReadDatabaseValues(queryText);

            // create a pipeline geometry object for each property value set
            foreach (var fieldValues in values)
            {
                // get the nodes (on this pipeline)
                Guid? usNodeGuid = fieldValues.GetNullableValue<Guid>(propertyNames.IndexOf("OBJ_FromNode_REF"));
                // The downstream reference may be null, just like the upstream one.
                Guid? dsNodeGuid = fieldValues.GetNullableValue<Guid>(propertyNames.IndexOf("OBJ_ToNode_REF"));

                NodeGeometry usNode = null, dsNode = null;
                // An unresolved node reference gives a null node and a null node name rather than
                // an exception.
                if (usNodeGuid.HasValue) { _nodeGeometries.TryGetValue(usNodeGuid.Value, out usNode); }
                if (dsNodeGuid.HasValue) { _nodeGeometries.TryGetValue(dsNodeGuid.Value, out dsNode); }

                // get the start point of a lateral connection
                // (we use the diameter of the larger opening, to define at least a minimum distance in 2D directly outside the main-line)
                decimal pipelineDiameter = Math.Max(fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_Size1")) ?? 0,
                                                    fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_Size2")) ?? 0);

                // The cache is keyed by the lateral section's OBJ_PK. Sections without a lateral
                // observation get a null connection point.
                _mainlineConnectionPoints.TryGetValue(fieldValues.GetValue<Guid>(propertyNames.IndexOf("OBJ_PK")), out PointData3D pointMainlineConnection);

                // create and return a new data object
                PipelineGeometry geometry = new PipelineGeometry
                {
                    Id = fieldValues.GetValue<Guid>(propertyNames.IndexOf("OBJ_PK")),
                    PipelineType = fieldValues.GetValue<string>(propertyNames.IndexOf("OBJ_Type")) ?? "SEC",
                    Name = fieldValues.GetValue<string>(propertyNames.IndexOf("OBJ_Key")),
                    Diameter = pipelineDiameter,
                    Length = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_Length")),

                    USNodeName = usNode?.Name,
                    DSNodeName = dsNode?.Name,

                    PointMainlineConnection = pointMainlineConnection,
                };
                geometry.USNodeConnection.Node = usNode;
                geometry.USNodeConnection.Depth = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_FromNodeDepth"));
                geometry.USNodeConnection.InvertLevel = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_FromNodeInvert"));

                geometry.DSNodeConnection.Node = dsNode;
                geometry.DSNodeConnection.Depth = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_ToNodeDepth"));
                geometry.DSNodeConnection.InvertLevel = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_ToNodeInvert"));

                string shapeWktText = fieldValues.GetValue<string>(propertyNames.IndexOf("OBJ_Shape_WKT"));
                if (!string.IsNullOrEmpty(shapeWktText))
                {
                    var points = ShapeWktParser.GetAllPoints(shapeWktText);
                    if (points?.Count > 0)
                    {
                        // An empty or unparsable shape leaves Points at its default instead of
                        // assigning an empty collection.
                        geometry.Points = new PointCollection(points);
                    }
                }

                // Rows are read lazily, so the connection stays in use until the caller has
                // enumerated every pipeline.
                yield return geometry;
            }
        }

        /// <summary>
        /// Reads all node geometries, in case they have not yet been read.
        /// </summary>
        private void EnsureNodeGeometriesAreLoaded()
        {
            // An empty dictionary is treated as "not loaded". If the NODE table has no live rows,
            // the query runs again on every call. A loaded cache is never refreshed.
            if (_nodeGeometries.Count > 0) { return; }
            
            // define the list of properties to query for
            List<string> propertyNames = new List<string>
            {
                "OBJ_PK",           // guid
                "OBJ_Type",         // string
                "OBJ_Key",          // string: The name of the node
                "OBJ_DepthToInvert", // decimal
                "OBJ_Shape_WKT",    // WKT
            };

            // define the database query text
            string queryText = "SELECT " + string.Join(", ", propertyNames) + " " +
                               "FROM NODE WHERE OBJ_Deleted IS NULL";

            // read the property values
            var values = ReadDatabaseValues(queryText);

            // create a node geometry object for each property value set
            foreach (var fieldValues in values)
            {
                Guid id = fieldValues.GetValue<Guid>(propertyNames.IndexOf("OBJ_PK"));

                var geometry = new NodeGeometry();
                // The geometry is stored before its fields are set. If an id appears twice, the
                // later row replaces the earlier one.
                _nodeGeometries[id] = geometry;
                geometry.Id = id;
                // Null types fall back to "NOD", just as sections fall back to "SEC".
                geometry.NodeType = fieldValues.GetValue<string>(propertyNames.IndexOf("OBJ_Type")) ?? "NOD";
                geometry.Name = fieldValues.GetValue<string>(propertyNames.IndexOf("OBJ_Key"));
                // A null depth-to-invert stays null rather than 0.
                geometry.Depth = fieldValues.GetNullableValue<decimal>(propertyNames.IndexOf("OBJ_DepthToInvert"));

                string shapeWktText = fieldValues.GetValue<string>(propertyNames.IndexOf("OBJ_Shape_WKT"));
                if (!string.IsNullOrEmpty(shapeWktText))
                {
                    var points = ShapeWktParser.GetAllPoints(shapeWktText);
                    if (points?.Count > 0)
                    {
                        // Nodes without a shape keep no points.
                        geometry.SetPoints(points, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Reads all mainline connection points, in case they have not yet been read.
        /// </summary>
        private void EnsureMainlineConnectionPointsAreLoaded()
        {
            // As with the node cache, an empty result counts as "not loaded", so a project without
            // lateral observations queries SECOBS on every call.
            if (_mainlineConnectionPoints.Count > 0) { return; }
            
            // define the list of properties to query for
            List<string> propertyNames = new List<string>
            {
                "OBS_LateralSection_REF", // guid
                "OBS_Shape_WKT",    // WKT
            };

            // define the database query text
            string queryText = "SELECT " + string.Join(", ", propertyNames) + " " +
                               "FROM SECOBS WHERE OBS_Deleted IS NULL AND NOT OBS_LateralSection_REF IS NULL AND NOT OBS_Shape_WKT IS NULL";

            // read the property values
            var values = ReadDatabaseValues(queryText);

            // store the first shape point of each lateral connection
            foreach (var fieldValues in values)
            {
                Guid pipelineGuid = fieldValues.GetValue<Guid>(propertyNames.IndexOf("OBS_LateralSection_REF"));
                string shapeWktText = fieldValues.GetValue<string>(propertyNames.IndexOf("OBS_Shape_WKT"));
                // The query already excludes null shapes, so this check only catches empty
                // strings.
                if (!string.IsNullOrEmpty(shapeWktText))
                {
                    var points = ShapeWktParser.GetAllPoints(shapeWktText);
                    // A null or empty parse result gives no point, so that section gets no
                    // connection point.
                    PointData3D point = points?.FirstOrDefault();
                    if (point != null)
                    {
                        // Only the first point of each observation shape is kept. When several
                        // observations reference the same lateral section, the last one read wins.
                        _mainlineConnectionPoints[pipelineGuid] = point;
                    }
                }
            }
        }
    }
}
