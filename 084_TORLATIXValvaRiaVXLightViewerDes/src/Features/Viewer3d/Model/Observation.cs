/*
 * Holds one observation's text, WKT shape, parsed vertices and the entities drawn for it, keyed by
 * Id.
 */
using devDept.Geometry;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model
{
    class Observation
    {
            public GisObjectEntites ExternalItem { get; set; }
            public Guid Id { get; set; }
            public string Text { get; set; }
            public string ShapeWKT { get; set; }
            public List<Point3D> Vertices { get; set; }
    }
}
