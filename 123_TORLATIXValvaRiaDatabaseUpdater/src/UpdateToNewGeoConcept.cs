/*
 * Moves point coordinates into well-known-text shape columns for databases older than version
 * 1.0.0.49. Update reads all live POINT rows into a dictionary and writes a WKT point into each
 * NODE and SECOBS row that references one. It then marks every POINT row as deleted and clears the
 * shape and transform columns of SECTION and SECINSP. The static IsOracle flag, set by Update,
 * decides for every helper how GUID keys are read and written. Each helper opens the shared
 * connection if it is not open and leaves it open.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    public class UpdateToNewGeoConcept
    {
        /// <summary>
        /// Keys of a NODE row and the POINT it references; GetNodes does not fill shape.
        /// </summary>
        public struct Node
        {
            public Guid nodeId;
            public Guid pointId;
            public string shape;
        }

        /// <summary>
        /// Coordinates of a POINT row, each null where the column holds a database NULL.
        /// </summary>
        public struct Point
        {
            public Guid pointId;
            public decimal? x;
            public decimal? y;
            public decimal? z;
        }

        /// <summary>
        /// Keys of a SECOBS row and its start point; GetObservations does not fill shape.
        /// </summary>
        public struct Observation
        {
            public Guid observationId;
            public Guid pointId;
            public string shape;
        }

        /// <summary>
        /// Set by Update before any helper runs. The public readers and UpdatePoints depend on it,
        /// so calling them directly uses whatever value it last held, which starts out false.
        /// </summary>
        static bool IsOracle;

        public static bool Update(string dbVersion, DbConnection connection, bool isOracle) 
        {
            if (ValvaRiaDatabase.Compare(dbVersion, "1.0.0.49") >= 0)
            {
                return false;
            }

            IsOracle = isOracle;

            var points = GetPoints(connection);
            UpdateNodes(connection, points);
            UpdateObservations(connection, points);

            UpdatePoints(connection);
            ClearOldDataForSectionAndInspection(connection);
            return true;
        }

        private static int UpdateNodes(DbConnection connection, Dictionary<Guid, Point> points)
        {
            var nodes = GetNodes(connection);
            int rowAffected = 0;

            foreach (Node node in nodes)
            {
                // On Oracle the key is written as its RAW string form; otherwise the Guid itself
                // is formatted into the SQL literal.
                object nodeId = IsOracle ? node.nodeId.ToRAWString() : node.nodeId;
                // A node gets a shape only when its point is among the live points and has both X
                // and Y; Z may be null. Otherwise its point reference is cleared, which also keeps
                // GetNodes from selecting it again.
                if (points.TryGetValue(node.pointId, out Point point) && point.x != null && point.y != null)
                {
                    string shape = ShapeWKTHelper.ToWKTPoint(point.x, point.y, point.z);
                    rowAffected += PerformUpdateQuery(connection, $"UPDATE NODE SET \"OBJ_Shape_WKT\" = '{shape}' WHERE \"OBJ_PK\" = '{nodeId}'");
                }
                else
                {
                    rowAffected += PerformUpdateQuery(connection, $"UPDATE NODE SET \"OBJ_Point_REF\" = NULL WHERE \"OBJ_PK\" = '{nodeId}'");
                }
            }

            return rowAffected;
        }

        private static int UpdateObservations(DbConnection connection, Dictionary<Guid, Point> points)
        {
            var observations = GetObservations(connection);
            int rowAffected = 0;

            foreach (Observation observation in observations)
            {
                object observtionId = IsOracle ? observation.observationId.ToRAWString() : observation.observationId;
                // Same rule as for nodes, applied to an observation's start point; observations
                // whose reference is cleared drop out of GetObservations.
                if (points.TryGetValue(observation.pointId, out Point point) && point.x != null && point.y != null)
                {
                    string shape = ShapeWKTHelper.ToWKTPoint(point.x, point.y, point.z);
                    rowAffected += PerformUpdateQuery(connection, $"UPDATE SECOBS SET \"OBS_Shape_WKT\" = '{shape}' WHERE \"OBS_PK\" = '{observtionId}'");
                }
                else
                {
                    rowAffected += PerformUpdateQuery(connection, $"UPDATE SECOBS SET \"OBS_StartPoint_REF\" = NULL WHERE \"OBS_PK\" = '{observtionId}'");
                }
            }

            return rowAffected;
        }

        /// <summary>
        /// Stamps every POINT row as deleted, not only the migrated ones. Oracle uses the server's
        /// sysdate, while other databases get the local DateTime.Now as a parameter. Returns the
        /// affected row count.
        /// </summary>
        public static int UpdatePoints(DbConnection connection)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            using (DbCommand command = connection.CreateCommand())
            {
                if (IsOracle)
                {
                    command.CommandText = "UPDATE POINT SET \"POINT_Deleted\" = sysdate";
                }
                else
                {
                    command.CommandText = "UPDATE POINT SET \"POINT_Deleted\" = @currentDate";
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "currentDate";
                    parameter.Value = DateTime.Now;
                    parameter.DbType = DbType.DateTime;
                    command.Parameters.Add(parameter);
                }

                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Clears shapes and transform matrices on all SECTION and SECINSP rows and returns the two
        /// row counts summed.
        /// </summary>
        private static object ClearOldDataForSectionAndInspection(DbConnection connection)
        {
            int rowAffected = 0;

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = "UPDATE SECTION SET \"OBJ_Shape_WKT\" = null, \"OBJ_TransformMatrix\" = null";
                rowAffected = command.ExecuteNonQuery();

                command.CommandText = "UPDATE SECINSP SET \"INS_Shape_WKT\" = null, \"INS_TransformMatrix\" = null";
                rowAffected += command.ExecuteNonQuery();
            }

            return rowAffected;
        }

        /// <summary>
        /// Runs one statement built by the caller and returns its affected-row count.
        /// </summary>
        private static int PerformUpdateQuery(DbConnection connection, string commantText)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = commantText;
                return command.ExecuteNonQuery();
            }
        }

        public static List<Node> GetNodes(DbConnection connection)
        {
            List<Node> result = new List<Node>();

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            using (DbCommand command = connection.CreateCommand())
            {
                // Only live nodes that have a point reference and no shape yet are selected, so
                // rows already converted are skipped on a later run.
                command.CommandText = "SELECT \"OBJ_PK\", \"OBJ_Point_REF\" FROM NODE WHERE \"OBJ_Deleted\" IS NULL AND \"OBJ_Point_REF\" IS NOT NULL AND \"OBJ_Shape_WKT\" IS NULL";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Node node = new Node
                        {
                            nodeId = IsOracle ? reader[0].ToGuid().Value : reader.GetGuid(0),
                            pointId = IsOracle ? reader[1].ToGuid().Value : reader.GetGuid(1)
                        };

                        result.Add(node);
                    }
                }
            }

            return result;
        }

        public static Dictionary<Guid, Point> GetPoints(DbConnection connection)
        {
            Dictionary<Guid, Point> result = new Dictionary<Guid, Point>();

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            using (DbCommand command = connection.CreateCommand())
            {
                // Keys come from POINT_PK; Dictionary.Add throws if two rows share a key.
                command.CommandText = "SELECT \"POINT_PK\", \"POINT_X\", \"POINT_Y\", \"POINT_Z\" FROM POINT WHERE \"POINT_Deleted\" IS NULL";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Point point = new Point
                        {
                            pointId = IsOracle ? reader[0].ToGuid().Value : reader.GetGuid(0),
                            x = !reader.IsDBNull(1) ? (decimal?)reader.GetDecimal(1) : (decimal?)null,
                            y = !reader.IsDBNull(2) ? (decimal?)reader.GetDecimal(2) : (decimal?)null,
                            z = !reader.IsDBNull(3) ? (decimal?)reader.GetDecimal(3) : (decimal?)null,
                        };

                        result.Add(point.pointId, point);
                    }
                }
            }

            return result;
        }

        public static List<Observation> GetObservations(DbConnection connection)
        {
            List<Observation> result = new List<Observation>();

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT \"OBS_PK\", \"OBS_StartPoint_REF\" FROM SECOBS WHERE \"OBS_Deleted\" IS NULL AND \"OBS_StartPoint_REF\" IS NOT NULL AND \"OBS_Shape_WKT\" IS NULL";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Observation observation = new Observation
                        {
                            observationId = IsOracle ? reader[0].ToGuid().Value : reader.GetGuid(0),
                            pointId = IsOracle ? reader[1].ToGuid().Value : reader.GetGuid(1)
                        };

                        result.Add(observation);
                    }
                }
            }

            return result;
        }
    }
}
