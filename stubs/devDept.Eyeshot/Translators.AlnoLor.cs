// Stand-in for Eyeshot's AutoCAD translators (devDept.Eyeshot.Translators; the CAD file formats are
// not rebuilt): WriteAutodesk writes the lines, polylines and triangles of the exportable layers
// as an ASCII DXF; ReadAutodesk reads the LINE entities of an ASCII DXF.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    public class WriteAutodeskParams
    {
        public WriteAutodeskParams(Model environment)
        {
            Environment = environment;
        }

        public Model Environment { get; }
        public WriteAutodesk.versionType Version { get; set; }
    }

    public class WriteAutodesk
    {
        public enum blockExportType { ModelSpace, Block }

        public enum versionType { Release12, Release13, Release14, Acad2000, Acad2004, Acad2007, Acad2010, Acad2013, Acad2018 }

        private readonly WriteAutodeskParams parameters;
        private readonly string fileName;

        public WriteAutodesk(WriteAutodeskParams parameters, string fileName)
        {
            this.parameters = parameters;
            this.fileName = fileName;
        }

        /// <summary>
        /// Version is ignored and only an ENTITIES section is written, unlike Eyeshot's
        /// WriteAutodesk, which writes a whole drawing file of the chosen version.
        /// </summary>
        public void DoWork()
        {
            var env = parameters.Environment;
            var exportable = new HashSet<string>(env.Layers.Where(l => l.Exportable).Select(l => l.Name));
            using (var w = new StreamWriter(fileName))
            {
                w.Write("0\nSECTION\n2\nENTITIES\n");
                foreach (var entity in env.Entities.Where(e => e.LayerName == null || exportable.Contains(e.LayerName)))
                {
                    string layer = entity.LayerName ?? "0";
                    if (entity is TriangulatedEntity mesh)
                    {
                        foreach (var t in mesh.Triangles)
                            Write(w, "3DFACE", layer, mesh.Vertices[t.V1], mesh.Vertices[t.V2], mesh.Vertices[t.V3], mesh.Vertices[t.V3]);
                    }
                    else if (entity is ICurve curve)
                    {
                        // Any curve, a polyline included, becomes one LINE from its start point to
                        // its end point, unlike Eyeshot, which writes each entity as its own kind.
                        Write(w, "LINE", layer, curve.StartPoint, curve.EndPoint);
                    }
                }
                w.Write("0\nENDSEC\n0\nEOF\n");
            }
        }

        private static void Write(TextWriter w, string kind, string layer, params Point3D[] points)
        {
            w.Write("0\n" + kind + "\n8\n" + layer + "\n");
            for (int i = 0; i < points.Length; i++)
                w.Write(string.Format(CultureInfo.InvariantCulture, "1{0}\n{1}\n2{0}\n{2}\n3{0}\n{3}\n", i, points[i].X, points[i].Y, points[i].Z));
        }
    }

    public class ReadAutodesk
    {
        private readonly Stream stream;

        public ReadAutodesk(Stream stream)
        {
            this.stream = stream;
        }

        public Entity[] Entities { get; private set; } = new Entity[0];

        /// <summary>Reads the LINE entities (group codes 10/20/30 and 11/21/31) of an ASCII DXF.</summary>
        public void DoWork()
        {
            // Only the LINE entities of an ASCII DXF are read here, unlike Eyeshot, which also
            // reads DWG files and the other entity kinds.
            var lines = new StreamReader(stream).ReadToEnd().Split('\n').Select(l => l.Trim()).ToList();
            var result = new List<Entity>();
            for (int i = 0; i + 1 < lines.Count; i += 2)
            {
                if (lines[i] != "0" || lines[i + 1] != "LINE") continue;
                var v = new Dictionary<string, double>();
                for (int j = i + 2; j + 1 < lines.Count && lines[j] != "0"; j += 2)
                    if (double.TryParse(lines[j + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) v[lines[j]] = d;
                double Get(string code) => v.TryGetValue(code, out double d) ? d : 0;
                result.Add(new Line(Get("10"), Get("20"), Get("30"), Get("11"), Get("21"), Get("31")));
            }
            Entities = result.ToArray();
        }

        /// <summary>Adds the file's line types to the scene; the stand-in reads none.</summary>
        public void FillLineTypes(Model environment) { }

        /// <summary>Puts the read entities into a block of that name and returns a reference to it at the point.</summary>
        public BlockReference CreateXRef(string name, Point3D insertionPoint, Model environment, string layerName, WriteAutodesk.blockExportType exportType)
            => CreateXRef(name, insertionPoint, environment);

        public BlockReference CreateXRef(string name, Point3D insertionPoint, Model environment)
        {
            var block = new Block(name, insertionPoint);
            block.Entities.AddRange(Entities);
            environment.Blocks.Add(block);
            return new BlockReference(insertionPoint.X, insertionPoint.Y, insertionPoint.Z, name);
        }
    }
}
