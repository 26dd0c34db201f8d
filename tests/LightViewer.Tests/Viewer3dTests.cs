using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using devDept.Geometry;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Plan;
using Xunit;

namespace LightViewer.Tests
{
    public class Viewer3dTests
    {
        // The viewer's 3D network (Viewer3dWindow renders each section the project database gives):
        // the pipe is swept along the section's vertices and labelled with its key at the middle of
        // its length, raised to the pipe's crown.
        [Fact]
        public void RenderSection_SweepsAlongTheVerticesAndLabelsAtTheMiddleCrown()
        {
            var section = new Section
            {
                Id = Guid.NewGuid(),
                Key = "H1-H2",
                IsSectionType = true,
                Shape = "C",
                Size1Meters = 0.3,
                Vertices = new List<Point3D> { new Point3D(0, 0, 50), new Point3D(20, 0, 50), new Point3D(20, 10, 50) }
            };

            SectionRenderer.RenderSection(section);

            var pipe = section.ExternalItem.Shape3D;
            Assert.NotNull(pipe);
            Assert.Same(section, pipe.EntityData);
            var translation = RenderSettings.Instance.Translation;
            Assert.Equal(0 + translation.X, pipe.BoxMin.X, 6);
            Assert.Equal(20 + translation.X, pipe.BoxMax.X, 6);
            Assert.Equal("H1-H2", section.ExternalItem.Label3D.Text);
            Assert.Equal(15 + translation.X, section.ExternalItem.Label3D.AnchorPoint.X, 6);
            Assert.Equal(0 + translation.Y, section.ExternalItem.Label3D.AnchorPoint.Y, 6);
            Assert.Equal(50.15 + translation.Z, section.ExternalItem.Label3D.AnchorPoint.Z, 6);
        }

        // A section that cannot be drawn (both its vertices at one point leave no rail) is left
        // without a 3D item, so the window skips it.
        [Fact]
        public void RenderSection_ThatFails_LeavesNoItemForTheWindow()
        {
            var section = new Section
            {
                Id = Guid.NewGuid(),
                Key = "H1-H1",
                IsSectionType = true,
                Shape = "C",
                Size1Meters = 0.3,
                Vertices = new List<Point3D> { new Point3D(5, 5, 50), new Point3D(5, 5, 50) }
            };

            SectionRenderer.RenderSection(section);

            Assert.Null(section.ExternalItem);
        }

        // A manhole drawn from its footprint: three open vertices make a triangle (the renderer
        // closes it), swept down from the centroid and shifted with the rest of the network.
        [Fact]
        public void RenderNode_SweepsATriangleFootprintShiftedByTheTranslation()
        {
            var node = new Node
            {
                Id = Guid.NewGuid(),
                Key = "S1",
                Type = "NOD",
                HeightMeters = 2,
                Centroid = new Point3D(11, 21, 50),
                Vertices = new List<Point3D> { new Point3D(10, 20, 50), new Point3D(12, 20, 50), new Point3D(11, 22, 50) },
                NodeParts = new List<NodePart>()
            };
            var translation = RenderSettings.Instance.Translation;
            RenderSettings.Instance.Translation = new Vector3D(-10, -20, 0);
            try
            {
                NodeRenderer.RenderNode(node);
            }
            finally
            {
                RenderSettings.Instance.Translation = translation;
            }

            var shape = node.ExternalItem.Shape3D;
            Assert.Same(node, shape.EntityData);
            Assert.Equal(1, shape.BoxMin.X, 6);
            Assert.Equal(1, shape.BoxMax.Y, 6);
            Assert.Equal(48, shape.BoxMin.Z, 6);
        }

        // The grid reads a row's cells through the shared column descriptors; a row that lacks a
        // column shows an empty cell.
        [Fact]
        public void GridRow_WithoutAColumnsEntry_ShowsAnEmptyCell()
        {
            var descriptors = new PropertyDescriptorCollection(new PropertyDescriptor[]
            {
                new GridItemRowDescriptor("OBS_OpCode", new GridColumnInfo { BoundColumn = "OBS_OpCode", DataType = typeof(string) })
            }, true);
            var row = new GridItemRow(descriptors) { Id = "1" };
            row.Add("#", "1");

            Assert.Equal(string.Empty, row.GetProperties()["OBS_OpCode"].GetValue(row));
        }

        // The 3D window's plan settings (Module/3D/plan.xml), written with a default namespace.
        [Fact]
        public void SettingsPlan_ReadsTheFieldsUnderANamespacedRoot()
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<SettingsPlan xmlns=\"http://tempuri.org/\"><MQTranslation>1,2,0</MQTranslation>" +
                    "<PlanTranslation>5,6,0.5</PlanTranslation><PlanScale>2,2,1</PlanScale><PlanRotation>0,0,90</PlanRotation>" +
                    "<PlanData>plan.dxf</PlanData></SettingsPlan>");

                var plan = SettingsPlan.Deserialize(path);

                Assert.Equal("1,2,0", plan.MQTranslation);
                Assert.Equal("5,6,0.5", plan.PlanTranslation);
                Assert.Equal("plan.dxf", plan.PlanData);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
