using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.AlnoLor.VX;
using TORLATIX.App.AlnoLor.VX.Features.Scene;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.MQ.Helpers;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using Xunit;

namespace AlnoLor.Tests
{
    public class SectionViewTests
    {
        // The 3D view of a section (VxLayers renders each section VX sends with SectionRenderer):
        // the pipe profile is swept along the section's shape into one mesh on the section layer,
        // a ground line is laid at plan height and the 3D label shows the section's key.
        [Fact]
        public void RenderSection_SweepsThePipeAlongTheShapeAndLabelsIt()
        {
            // as the main window sets them up before it asks VX for data
            RenderSettings.Instance.DrawSettings = new Settings3D();
            RenderSettings.Instance.LayersVisibility = new LayersVisibility();
            var section = new Section(new WCSection
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Key = "H1-H2",
                OBJ_Shape = "1",
                OBJ_Size1 = 300,
                OBJ_Shape_WKT = "LINESTRING Z (100 200 50, 120 200 49)"
            });
            var changes = new ChangedEntities();

            SectionRenderer.RenderSection(section, changes, false);

            var entities = (GisObjectEntites)section.ExternalItem;
            var pipe = Assert.Single(entities.Shapes3D);
            Assert.Same(pipe, changes.Sections.Single());
            Assert.Same(section, pipe.EntityData);
            Assert.Equal(100, pipe.BoxMin.X, 6);
            Assert.Equal(120, pipe.BoxMax.X, 6);
            Assert.Single(entities.GroundLines);
            Assert.Contains("H1-H2", entities.Label3D.Text);
        }

        // The profile comes from VX's value list of section shapes: a shape whose internal value
        // is 3 is swept as an egg, and the path is raised by the egg's rail offset rather than the
        // circle's a section without a known shape gets.
        [Fact]
        public void RenderSection_TakesTheProfileFromVxShapeValueList()
        {
            RenderSettings.Instance.DrawSettings = new Settings3D();
            RenderSettings.Instance.LayersVisibility = new LayersVisibility();
            FieldCodeTextMapper.Instance.SetMapping(FieldCodeTextMapper.FieldMap.SectionShape_internalValues,
                new Dictionary<string, string> { ["EI"] = "3" });

            var egg = Render("EI");
            var unknown = Render("ZZ");

            ObjectShapeGenerator.EggXY_Points(egg.Size2TemplateUnit, egg.Size1TemplateUnit, out double eggOffset);
            ObjectShapeGenerator.CircleXY_Points(unknown.Size1TemplateUnit, out double circleOffset);
            Assert.NotEqual(eggOffset, circleOffset, 6);
            Assert.Equal(50 + eggOffset, PipeOf(egg).BoxMin.Z, 6);
            Assert.Equal(50 + circleOffset, PipeOf(unknown).BoxMin.Z, 6);
        }

        // A manhole VX sends with a cover and a bottom point (the node's MULTIPOINT) is drawn as one
        // node mesh reaching from its bottom up to its cover, with its parts asked of the
        // connector, its ground line and its label.
        [Fact]
        public void RenderNode_DrawsTheManholeFromItsBottomToItsCover()
        {
            RenderSettings.Instance.DrawSettings = new Settings3D();
            RenderSettings.Instance.LayersVisibility = new LayersVisibility();
            var node = new Node(new WCNode { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "MAN", OBJ_Size1 = 1000, OBJ_Shape_WKT = "MULTIPOINT Z (10 20 102.5, 10 20 100)" });
            var changes = new ChangedEntities();

            NodeRenderer.RenderNode(node, new VxConnector("AlnoLor.Tests"), changes, false, new HashSet<Guid>(), null);

            var entities = (GisObjectEntites)node.ExternalItem;
            var mesh = Assert.Single(entities.Shapes3D);
            Assert.Same(mesh, changes.Nodes.Single());
            Assert.Equal(102.5, mesh.BoxMax.Z, 6);
            Assert.True(mesh.BoxMin.Z <= 100);
            Assert.Single(entities.GroundLines);
            Assert.Contains("S1", entities.Label3D.Text);
        }

        // A manhole VX sends as an outline (the node's POLYGON) is drawn as one solid swept down
        // from the outline, with its ground line and its label.
        [Fact]
        public void RenderNode_DrawsAPolygonManholeAsASolid()
        {
            RenderSettings.Instance.DrawSettings = new Settings3D();
            RenderSettings.Instance.LayersVisibility = new LayersVisibility();
            var node = new Node(new WCNode { OBJ_PK = Guid.NewGuid(), OBJ_Key = "B1", OBJ_Type = "MAN", OBJ_Size1 = 2000, OBJ_Shape_WKT = "POLYGON Z ((0 0 100, 4 0 100, 4 3 100, 0 3 100, 0 0 100))" });
            var changes = new ChangedEntities();

            NodeRenderer.RenderNode(node, new VxConnector("AlnoLor.Tests"), changes, false, new HashSet<Guid>(), null);

            var entities = (GisObjectEntites)node.ExternalItem;
            var solid = Assert.Single(entities.Shapes3D);
            Assert.Same(solid, changes.Nodes.Single());
            Assert.Same(node, solid.EntityData);
            Assert.Equal(100, solid.BoxMax.Z, 6);
            Assert.True(solid.BoxMin.Z <= 99);
            Assert.Single(entities.GroundLines);
            Assert.Contains("B1", entities.Label3D.Text);
        }

        private static Section Render(string shape)
        {
            var section = new Section(new WCSection
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Key = shape,
                OBJ_Shape = shape,
                OBJ_Size1 = 300,
                OBJ_Size2 = 450,
                OBJ_Shape_WKT = "LINESTRING Z (0 0 50, 30 0 50)"
            });
            SectionRenderer.RenderSection(section, new ChangedEntities(), false);
            return section;
        }

        private static devDept.Eyeshot.Entities.Entity PipeOf(Section section) => ((GisObjectEntites)section.ExternalItem).Shapes3D.Single();
    }
}
