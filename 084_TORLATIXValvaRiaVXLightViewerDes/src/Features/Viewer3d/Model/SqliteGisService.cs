/*
 * Reads nodes, sections and observations from the project's SQLite database and turns them into
 * the 3D viewer's model objects. The constructor loads the project's template.xml, when present,
 * into a field that GetDefaultUnit consults for each size column's unit, with fixed defaults used
 * when the template or the unit is missing. ToTemplateUnit then scales the raw values to metres.
 * Each Get method opens its own SqliteContext and materializes its results before that context is
 * disposed.
 */
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels;
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model
{
    internal class SqliteGisService
    {
        /// <summary>
        /// Null when the project has no template.xml; GetDefaultUnit then returns null for every
        /// column.
        /// </summary>
        TORLATIX.ValvaRia.Template.WCTemplate template;
        public SqliteGisService()
        {
            using (SqliteContext context = SqliteContext.Create())
            {
                SQLiteConnection conn = context.Connection;
                // The Projects folder is resolved one level above the current working directory,
                // so the result depends on where the process was started.
                string path = Path.Combine(Environment.CurrentDirectory, "..\\", "Projects");
                DirectoryInfo di = new DirectoryInfo(path);
                string p = di.FullName;
                // Expects at least one PROJECT row; only the first row's key is used, and the
                // template is read from template.xml in the Projects subfolder named by that key.
                string prjKey = conn.Table<PROJECT>().FirstOrDefault().PRJ_Key;
                string templatePath = Path.Combine(p, prjKey, "template.xml");
                if (File.Exists(templatePath))
                {
                    template = WCTemplate.ReadFromXml(templatePath);
                }
            }
        }

        public IEnumerable<Node> GetNodes()
        {
            SQLiteConnection conn;
            // Units are resolved before the context opens; with no template, sizes fall back to mm
            // and depth to m, which ToTemplateUnit leaves unscaled.
            string size1Uint = GetDefaultUnit("detail_n", "OBJ_Size1", "NODE") ?? "mm";
            string size2Uint = GetDefaultUnit("detail_n", "OBJ_Size2", "NODE") ?? "mm";
            string depthUint = GetDefaultUnit("detail_n", "OBJ_DepthToInvert", "NODE") ?? "m";
            using (SqliteContext context = SqliteContext.Create())
            {
                conn = context.Connection;
                // Rows with a non-null OBJ_Deleted are skipped.
                var dbNodes = conn.Table<NODE>().Where(x => x.OBJ_Deleted == null).ToList();
                // The projection ends in ToList inside the using block because each node queries
                // NODPART through conn, which would already be disposed if the sequence were
                // enumerated lazily after returning.
                return dbNodes.Select(node =>
                {
                    // new Guid throws FormatException when OBJ_PK is not a Guid string; e.g. an
                    // OBJ_Size1 of 800 with unit mm gives SizeWidthMeters 0.8.
                    var n = new Node
                    {
                        Id = new Guid(node.OBJ_PK),
                        Key = node.OBJ_Key,
                        Type = node.OBJ_Type,
                        Shape = node.OBJ_Shape,
                        SizeWidthMeters = ToTemplateUnit(node.OBJ_Size1, size1Uint),
                        SizeHeightMeters = ToTemplateUnit(node.OBJ_Size2, size2Uint),
                        HeightMeters = ToTemplateUnit(node.OBJ_DepthToInvert, depthUint),
                        ShapeWKT = node.OBJ_Shape_WKT,
                        Vertices = Viewer3dHelper.Parse(node.OBJ_Shape_WKT)
                    };

                    // The centroid is computed from the parsed vertices, so it must come after the
                    // Vertices assignment.
                    n.Centroid = Viewer3dHelper.GetCentroid(n.Vertices);

                    // One NODPART query per node, matched on the node's primary key; part sizes
                    // and depth are copied unconverted, unlike the node's own sizes.
                    n.NodeParts = conn.Table<NODPART>().Where(x => x.NOP_Node_FK == node.OBJ_PK).ToList().Select(part =>
                    {
                        return new NodePart
                        {
                            Type = part.NOP_Type,
                            Size1 = part.NOP_Size1,
                            Size2 = part.NOP_Size2,
                            Height = part.NOP_Depth,
                            Shape = part.NOP_Shape
                        };
                    }).ToList();

                    return n;
                }).ToList();
            }
        }

        public IEnumerable<Section> GetSections()
        {

            // Sizes fall back to mm and length to m, which ToTemplateUnit returns unchanged.
            string size1Uint = GetDefaultUnit("detail_s", "OBJ_Size1", "SECTION") ?? "mm";
            string size2Uint = GetDefaultUnit("detail_s", "OBJ_Size2", "SECTION") ?? "mm";
            string length = GetDefaultUnit("detail_s", "OBJ_Length", "SECTION") ?? "m";

            using (SqliteContext context = SqliteContext.Create())
            {
                // Deleted rows are skipped as for nodes, and both ToList calls finish reading
                // before the context is disposed.
                var dbSections = context.Connection.Table<SECTION>().Where(x=>x.OBJ_Deleted == null).ToList();
                return dbSections.Select(sec =>
                {
                    return new Section
                    {
                        Id = new Guid(sec.OBJ_PK),
                        Key = sec.OBJ_Key,
                        IsSectionType = sec.OBJ_Type == "SEC",
                        Shape = sec.OBJ_Shape,
                        Size1Meters = ToTemplateUnit(sec.OBJ_Size1, size1Uint),
                        Size2Meters = ToTemplateUnit(sec.OBJ_Size2, size2Uint),
                        Material = sec.OBJ_Material,
                        Length = ToTemplateUnit(sec.OBJ_Length, length),
                        ShapeWKT = sec.OBJ_Shape_WKT,
                        Vertices = Viewer3dHelper.Parse(sec.OBJ_Shape_WKT)
                    };

                }).ToList();
            }
        }
        public IEnumerable<Observation> GetObservations()
        {
            using (SqliteContext context = SqliteContext.Create())
            {
                var dbObservation = context.Connection.Table<SECOBS>().Where(x => x.OBS_Deleted == null).ToList();
                return dbObservation.Select(obs =>
                {
                    // Observations get no unit conversion; the op code becomes the displayed text.
                    return new Observation
                    {
                        Id = obs.OBS_PK,
                        Text = obs.OBS_OpCode,
                        ShapeWKT = obs.OBS_Shape_WKT,
                        Vertices = Viewer3dHelper.Parse(obs.OBS_Shape_WKT)
                    };

                }).ToList();
            }
        }

        private string GetDefaultUnit(string viewKey, string column, string table)
        {
            // Without a template the caller's fallback unit applies.
            if (template == null)
                return null;
            // First throws InvalidOperationException if the template has no view named viewKey,
            // while a missing column only yields Unspecified.
            TemplateUnits unit = template.Views.First(x => x.Name == viewKey).Columns
                .FirstOrDefault(x => (string)x.BoundProperty == column)
                ?.Unit ?? TemplateUnits.Unspecified;
            // A concrete unit on the view column takes precedence and is returned as its enum
            // name; Unspecified and Unknown fall through to the object's default values.
            if (unit != TemplateUnits.Unspecified && unit != TemplateUnits.Unknown)
                return unit.ToString();
            // The scope is matched on the table name, e.g. NODE or SECTION, and the item on the
            // column; the item's Value is returned as stored, and a missing scope or item gives
            // null.
            var scope = template.DefaultValues.Scopes.FirstOrDefault(x => x.ObjectName == table);
            if (scope != null)
            {
                return scope.Items.FirstOrDefault(x=>(string)x.BoundProperty == column)?.Value;
            }
            return null;
        }
        /// <summary>
        /// The decimal overload converts to double and delegates.
        /// </summary>
        public static double ToTemplateUnit(decimal val, string unit) => ToTemplateUnit((double)val, unit);

        public static double ToTemplateUnit(double val, string unit)
        {
            // Comparisons are exact and case-sensitive, and null counts as mm; e.g. 250 mm gives
            // 0.25 and 12 in gives 0.3048.
            if (unit == "mm" || unit == null)
            {
                return val * 0.001;
            }
            else if (unit == "cm")
            {
                return val * 0.01;
            }
            else if (unit == "dm")
            {
                return val * 0.1;
            }
            else if (unit == "in" || unit == "inch")
            {
                return val * 0.0254;
            }
            else if (unit == "ft" || unit == "feet")
            {
                return val * 0.3048;
            }
            else
            {
                // Any other string, including m or an unrecognised unit name, leaves the value
                // unchanged, so it is taken to be in metres already.
                return val;
            }
        }
    }
}
