/*
 * Checks the import step that matches connection observations to laterals. For each connection
 * observation in an inspection of a main section, it finds the lateral that hangs off that section
 * at the observation's distance and clock position, then writes the lateral's key and node onto
 * the observation. Each test builds a small import model in memory, puts it into a data exchange
 * context, runs the one handler over it and reads the references the handler set on the
 * observation objects.
 */
using System;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The import step that links the imported laterals to the observations of their main pipe.</summary>
    public class ImportLateralLinkTests
    {
        [Fact]
        public void AConnectionObservationIsLinkedToTheLateralAtItsDistanceAndClockOthersAreNot()
        {
            // the program root the handlers' translation looks in, as the program sets it at start
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            var main = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1" };
            // The lateral points to the main section through OBJ_Section_REF and sits at 12.4
            // along it at clock 3; the connection below sits at 12.3, so the test requires that
            // 0.1 gap to count as the same position.
            var lateral = new SECTION
            {
                OBJ_PK = Guid.NewGuid(), OBJ_Key = "L1", OBJ_Section_REF = main.OBJ_PK, OBJ_Distance = 12.4m, OBJ_ClockPos = 3,
                OBJ_FromNode_REF = Guid.NewGuid(), OBJ_ToNode_REF = Guid.NewGuid()
            };
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = main.OBJ_PK };
            var connection = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_Distance = 12.3m, OBS_ClockPos1 = 3, OBS_CodeTypeFlags = (long)CodeTypeFlag.ConnectionType };
            // Same inspection, distance and clock as the connection, differing only in its code
            // type flag, so only the flag can keep it from being linked.
            var crack = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_Distance = 12.3m, OBS_ClockPos1 = 3, OBS_CodeTypeFlags = (long)CodeTypeFlag.LongitudinalType };
            var model = new ValvariaModelImport();
            model.Sections.AddRange(new[] { main, lateral });
            model.SectionInspections.Add(inspection);
            // The crack is added first, so the connection is not simply the first observation in
            // the list.
            model.SectionObservations.AddRange(new[] { crack, connection });
            var context = new DataExchangeContext("IMPORT");
            context.SetValvariaModel(model);

            new SettingObservationSateliteFlagHandler(null).HandleRequest(context);

            Assert.Equal(lateral.OBJ_PK, connection.OBS_LateralSection_REF);
            // The connected node taken is the lateral's from-node, not its to-node.
            Assert.Equal(lateral.OBJ_FromNode_REF, connection.OBS_ConnectedNode_REF);
            Assert.Null(crack.OBS_LateralSection_REF);
            // A successful link must not leave a warning on the context.
            Assert.False(context.AreWarnings);
        }

        [Fact]
        public void AConnectionObservationWithoutADistanceIsLeftUnlinkedAndTheOthersAreStillLinked()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            var main = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1" };
            // This lateral has no node references, so only the section link is checked here.
            var lateral = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "L1", OBJ_Section_REF = main.OBJ_PK, OBJ_Distance = 12.4m, OBJ_ClockPos = 3 };
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = main.OBJ_PK };
            // a connection the inspector recorded without its distance, sorted before the one at the lateral
            var withoutDistance = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_ClockPos1 = 3, OBS_CodeTypeFlags = (long)CodeTypeFlag.ConnectionType };
            var connection = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_Distance = 12.3m, OBS_ClockPos1 = 3, OBS_CodeTypeFlags = (long)CodeTypeFlag.ConnectionType };
            var model = new ValvariaModelImport();
            model.Sections.AddRange(new[] { main, lateral });
            model.SectionInspections.Add(inspection);
            model.SectionObservations.AddRange(new[] { withoutDistance, connection });
            var context = new DataExchangeContext("IMPORT");
            context.SetValvariaModel(model);

            new SettingObservationSateliteFlagHandler(null).HandleRequest(context);

            Assert.Null(withoutDistance.OBS_LateralSection_REF);
            // The missing distance on the earlier observation must not stop the handler from
            // linking the later one.
            Assert.Equal(lateral.OBJ_PK, connection.OBS_LateralSection_REF);
        }
    }
}
