using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using TORLATIX.App.AlnoLor.VX;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using Xunit;

namespace AlnoLor.Tests
{
    public class ViewportTests
    {
        // Scaling the plan in X and then in Y: PlanHandler places a new reference line for the Y
        // step where the X line was, so only the two points of the new line are in the scene.
        [Fact]
        public void SetPlanLine_ReplacesThePointsOfTheEarlierLine()
        {
            var viewport = new MyViewportLayout();
            viewport.SetPlanPlane(new Point3D(0, 0, 0));

            viewport.SetPlanLine(new Point3D(5, 5, 0), new Point3D(10, 5, 0));
            viewport.SetPlanLine(new Point3D(5, 5, 0), new Point3D(5, 10, 0));

            var shown = viewport.Entities.OfType<PlanPoint>().ToList();
            Assert.Equal(2, shown.Count);
            Assert.Equal(viewport.PlanPoints, shown);
        }

        // The label settings of the 3D view: a label background set to 100 percent transparency
        // leaves the labels of that layer without a visible fill.
        [Fact]
        public void LabelStyle_FullTransparencyLeavesNoVisibleFill()
        {
            var viewport = new MyViewportLayout();
            viewport.InitEx();
            viewport.LayersEx.Add(VxLayerName.Node, Color.Black);
            // as the renderers make a node label: black fill
            var label = new LeaderAndText(new Point3D(0, 0, 0), "S1", SystemFonts.DefaultFont, Color.Black, new Vector2D(0, 30));
            viewport.LayersEx.AddLabel(label, VxLayerName.Node);

            viewport.LayersEx.LabelStyle(VxLayerName.Node, SystemFonts.DefaultFont, Color.Black, Color.White, 100);

            Assert.Equal(0, label.FillColor.A);
        }
    }
}
