/*
 * Checks ShapeManipulator's transform state across calls. Transforming a MULTIPOINT manhole node
 * sets TransformActive, and Close ends it. A later Transform of a section inspection, which is
 * neither node nor section, must leave TransformActive false. The render settings are set first,
 * as the scene tests do before building shapes.
 */
using System;
using TORLATIX.App.AlnoLor.VX;
using TORLATIX.App.AlnoLor.VX.Features.EntityTransformation;
using TORLATIX.App.AlnoLor.VX.Features.Plan;
using TORLATIX.App.AlnoLor.VX.Features.Scene;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using Xunit;

namespace AlnoLor.Tests
{
    public class ShapeManipulatorTests
    {
        // The context menu's Transform (MainForm.ContextMenuTransform_Click): a node moves, and a
        // selected object that is neither node nor section starts no transform, also after a
        // node's transform was cancelled.
        [Fact]
        public void Transform_OfAnInspectionAfterACancelledNodeMove_StartsNoTransform()
        {
            RenderSettings.Instance.DrawSettings = new Settings3D();
            RenderSettings.Instance.LayersVisibility = new LayersVisibility();
            var manipulator = new ShapeManipulator(new MyViewportLayout(), new PlanTransform(), new VxConnector("AlnoLor.Tests"));
            var node = new Node(new WCNode { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "MAN", OBJ_Size1 = 1000, OBJ_Shape_WKT = "MULTIPOINT Z (10 20 102.5, 10 20 100)" });
            manipulator.Transform(node);
            Assert.True(manipulator.TransformActive);
            // Close cancels the node's transform, so the inspection's call starts from a cancelled
            // transform rather than a fresh manipulator.
            manipulator.Close();

            manipulator.Transform(new SectionInspection(new WCSectionInspection { INS_PK = Guid.NewGuid() }));

            Assert.False(manipulator.TransformActive);
        }
    }
}
