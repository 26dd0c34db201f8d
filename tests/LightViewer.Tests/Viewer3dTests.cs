using System;
using System.Collections.Generic;
using devDept.Geometry;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model;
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
    }
}
