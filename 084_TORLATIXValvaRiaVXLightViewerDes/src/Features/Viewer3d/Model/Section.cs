/*
 * Holds one section for the 3D viewer, filled from the SECTION table by
 * SqliteGisService.GetSections with sizes and length converted to metres.
 */
using devDept.Geometry;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model
{
    internal class Section
    {
        /// <summary>
        /// Set when the row's OBJ_Type is exactly "SEC".
        /// </summary>
        public bool IsSectionType { get; set; }

        public double Length { get; set; }

        public double Size1Meters { get; set; }
        public double Size2Meters { get; set; }

        public string ShapeWKT { get; set; }

        public GisObjectEntites ExternalItem { get; set; }

        public Guid Id { get; set; }
        public string Key { get; set; }
        public bool Visible { get; set; }
        public string Shape { get; set; }
        public string Material { get; set; }
        /// <summary>
        /// Parsed from ShapeWKT by Viewer3dHelper.Parse.
        /// </summary>
        public List<Point3D> Vertices { get; set; }
    }
}
