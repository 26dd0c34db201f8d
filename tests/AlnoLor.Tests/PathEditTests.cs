using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.AlnoLor.VX;
using TORLATIX.App.AlnoLor.VX.Features.PathManipulation;
using TORLATIX.App.AlnoLor.VX.Features.Scene;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using Xunit;
using Point = devDept.Eyeshot.Entities.Point;

namespace AlnoLor.Tests
{
    public class PathEditTests
    {
        // The path editor (MainForm's path edit toolbar): weld joins the two selected points by
        // removing the points from after the first up to the second and moving the tail onto the
        // first. With the second selected point the last of the path, nothing follows it.
        [Fact]
        public void Weld_UpToTheLastPoint_KeepsThePathUpToTheFirstSelectedPoint()
        {
            var editor = new Editor("LINESTRING Z (0 0 50, 10 0 50, 20 0 50, 30 0 50)");
            editor.Select(1, 3);

            editor.Click("btnPathWeld");

            var points = editor.Points;
            Assert.Equal(2, points.Length);
            Assert.Equal(10, points[1].Position.X, 6);
        }

        // Bend with the first point of the path as the first selected point: there is no segment
        // before it, so the bend turns about the middle of the two selected points, and the
        // points from the first selected one to the end of the path turn with it; here the tail
        // point at 30 turns 30 degrees about the vertical through 10.
        [Fact]
        public void Bend_FromTheFirstPoint_TurnsTheTailAboutTheMiddleOfTheSelection()
        {
            var editor = new Editor("LINESTRING Z (0 0 50, 10 0 50, 20 0 50, 30 0 50)");
            editor.Select(0, 2);

            editor.Click("btnPathBend");
            editor.ValueControl.Init(30.0);

            var points = editor.Points;
            Assert.Equal(4, points.Length);
            var tail = points[3].Position - RenderSettings.Instance.Translation;
            Assert.Equal(10 + 20 * Math.Cos(Math.PI / 6), tail.X, 6);
            Assert.Equal(10, Math.Abs(tail.Y), 6);
            Assert.Equal(50, tail.Z, 6);
        }

        private sealed class Editor
        {
            private readonly MyViewportLayout _viewport = new MyViewportLayout();
            private readonly ToolStrip _toolStrip = new ToolStrip();
            public readonly ValueControl ValueControl = new ValueControl();

            public Editor(string wkt)
            {
                RenderSettings.Instance.DrawSettings = new Settings3D();
                RenderSettings.Instance.LayersVisibility = new LayersVisibility();
                foreach (var name in new[] { "btnPathUndo", "btnPathSmooth", "btnPathInsert", "btnPathDelete", "btnPathMove",
                             "btnPathWeld", "btnPathAddPoints", "btnPathRotate", "btnPathBend", "btnPathForwardBackward",
                             "btnPathMeasure", "btnPathAccept", "btnPathCancel" })
                    _toolStrip.Items.Add(new ToolStripButton(name) { Name = name });
                _toolStrip.Items.Add(new ToolStripLabel { Name = "lblPathMeasure" });
                var section = new Section(new WCSection
                {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Key = "H1-H2",
                    OBJ_Shape = "1",
                    OBJ_Size1 = 300,
                    OBJ_Shape_WKT = wkt
                });
                SectionRenderer.RenderSection(section, new ChangedEntities(), false);
                var pathEdit = new PathEdit(_viewport, _toolStrip, ValueControl, new ForwardBackwardControl(),
                    new VxConnector("AlnoLor.Tests"));
                pathEdit.Edit(section);
            }

            public Point[] Points => _viewport.Entities.OfType<Point>().ToArray();

            public void Select(params int[] indexes)
            {
                foreach (var i in indexes)
                    Points[i].Selected = true;
            }

            // Two selected points enable the range tools, as the toolbar shows them after the
            // viewport's selection changed.
            public void Click(string button)
            {
                var item = _toolStrip.Items[button];
                item.Enabled = true;
                item.PerformClick();
            }
        }
    }
}
