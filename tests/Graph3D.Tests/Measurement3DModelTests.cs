using System;
using Moq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;
using ValvaRia.Measurement3D.VX;
using Xunit;

namespace Graph3D.Tests
{
    public class Measurement3DModelTests
    {
        // The 3D measurement (VX's section and lateral windows) reads the nodes through 049's
        // Measurement3DExtensions: the cover level is the first point of the node's MULTIPOINT, the
        // chamber level the second; a node without a shape has neither.
        [Fact]
        public void NodeModel_TakesCoverAndChamberLevelsFromTheNodeShape()
        {
            var manhole = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Shape_WKT = "MULTIPOINT ZM (100 200 50 4, 100 200 47.5 0)" };
            var bare = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S2" };
            var templateProvider = new TemplateProvider("m");

            var model = manhole.ToNode3DMeasurement(templateProvider, false, false);
            var bareModel = bare.ToNode3DMeasurement(templateProvider, false, false);

            Assert.True(model.HasShape);
            Assert.Equal(50, model.CoverZ.Value, 6);
            Assert.Equal(47.5, model.ChamberZ.Value, 6);
            Assert.False(bareModel.HasShape);
            Assert.Null(bareModel.CoverZ);
            Assert.Null(bareModel.ChamberZ);
        }

        // A lateral's observation is one that names the lateral or carries a lateral or offset flag;
        // a plain connection code is not. A lateral section keeps its main line's key.
        [Fact]
        public void LateralObservationsAndTheLateralsMainLine()
        {
            var mainLine = Guid.NewGuid();
            var lateral = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Section_REF = mainLine };
            SECOBS Observation(long flags, Guid? lateralRef = null) =>
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_CodeTypeFlags = flags, OBS_LateralSection_REF = lateralRef };

            Assert.Equal(mainLine, lateral.ToSection3DMeasurement().ParentSectionId);
            Assert.True(Observation((long)CodeTypeFlag.LateralType).ToObservation3DMeasurement().IsLateralObservation);
            Assert.True(Observation((long)CodeTypeFlag.OffsetMainLine).ToObservation3DMeasurement().IsLateralObservation);
            Assert.True(Observation(0, Guid.NewGuid()).ToObservation3DMeasurement().IsLateralObservation);
            Assert.False(Observation((long)CodeTypeFlag.ConnectionType).ToObservation3DMeasurement().IsLateralObservation);
        }

        // A measurement starts from the nodes when the section's shape text cannot be read or the
        // section has no inspection yet: the direction runs from the start node to the other one,
        // the start point is the start node's chamber.
        [Fact]
        public void MeasurementStart_WithoutUsableShapeOrInspection_FallsBackOnTheNodes()
        {
            var from = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Shape_WKT = "MULTIPOINT ZM (0 0 50 4, 0 0 47.5 0)" };
            var to = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S2", OBJ_Shape_WKT = "MULTIPOINT ZM (10 0 50 4, 10 0 47.5 0)" };
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_FromNode_REF = from.OBJ_PK, OBJ_ToNode_REF = to.OBJ_PK, OBJ_Shape_WKT = "LINESTRING ZM EMPTY" };
            var db = new Mock<IMeasurement3DDatabaseHandlerWithEntityRepository>();
            db.Setup(d => d.GetSectionEntity(section.OBJ_PK)).Returns(section);
            db.Setup(d => d.GetNodeEntity(from.OBJ_PK)).Returns(from);
            db.Setup(d => d.GetNodeEntity(to.OBJ_PK)).Returns(to);
            var gis = new GisDataProvider(db.Object);

            var direction = gis.GetSectionDirectionAtNode(section.OBJ_PK, from.OBJ_PK);
            Assert.True(gis.TryGetSectionStartingPoint(section.OBJ_PK, from.OBJ_PK, false, 0, out var start));

            Assert.Equal(10, direction.X, 6);
            Assert.Equal(0, direction.Y, 6);
            Assert.Equal(0, start.X, 6);
            Assert.Equal(0, start.Y, 6);
        }
    }
}
