/*
 * A test catalog holding MWL, AMH and BAB is saved and loaded with CatalogHelper. A project is
 * then built with one inspection that references the catalog and one that does not. The
 * ObservationOpCodeReorderingForPACP plug-in runs as it would after a successful conversion. The
 * observations are then read back per inspection as code@distance#sortorder.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Standards;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// 093's plug-in as VX's converter runs it after an inspection conversion: each section inspection with a catalog
    /// gets the water level (MWL) and an access code (AMH) at distance 0 where they are missing, access first; all live
    /// observations are then numbered on from 1 by distance, so no two share a sort order.
    /// </summary>
    public class RepairObservationsForPacpTests
    {
        [Fact]
        public void Missing_water_level_and_access_codes_are_added_at_the_start_and_the_start_renumbered_access_first()
        {
            // The catalog stays in scope until every check below has run.
            using (var catalog = new Standards.Tests.TestCatalog("US_ENG_PACP_TEST", (long)CatalogStyleFlag.WellFormatted))
            {
                var codes = catalog.CodeClass("Miscellaneous");
                catalog.BaseCode(codes, "MWL");
                catalog.BaseCode(codes, "AMH");
                catalog.BaseCode(codes, "BAB");
                string folder = catalog.Save();
                // With backgroundLoad false the catalog is loaded here, and IsReady must hold
                // before the plug-in runs.
                Assert.True(new CatalogHelper(catalog.Name, folder, Standards.Tests.TestCatalog.SchemaFolder, folder, backgroundLoad: false).IsReady);

                Guid withCatalog = Guid.NewGuid(), withoutCatalog = Guid.NewGuid();
                ConnectionInfo info = ReorderPictureTests.NewProject(context =>
                {
                    var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P" };
                    var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "SEC", PROJECT = project };
                    // INS_Catalog_REF set to catalog.Key ties this inspection to the test catalog.
                    // The second inspection has no catalog reference.
                    var converted = new SECINSP { INS_PK = withCatalog, INS_Key = "A", INS_Catalog_REF = catalog.Key };
                    // Two BAB observations, at distance 0 and 5, with sort orders 1 and 2.
                    converted.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "BAB", OBS_Distance = 0, OBS_SortOrder = 1 });
                    converted.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "BAB", OBS_Distance = 5, OBS_SortOrder = 2 });
                    section.SECINSP.Add(converted);
                    var other = new SECINSP { INS_PK = withoutCatalog, INS_Key = "B" };
                    other.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "BAB", OBS_Distance = 0, OBS_SortOrder = 1 });
                    section.SECINSP.Add(other);
                    context.AddToSECTION(section);
                });

                using (var userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
                {
                    var conversion = new PluginContext(new PluginRepairObservationsForPacpModel { CurrentUserDatabase = userDb }, PluginExecutionType.AofterSuccessfullInspectionConversion);
                    Assert.True(PluginHost.Get("ObservationOpCodeReorderingForPACP").ShouldRun(conversion));
                    PluginHost.Get("ObservationOpCodeReorderingForPACP").Run(conversion);
                }

                using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
                using (var context = new WCUSEREntities(connector.ToString()))
                {
                    // Observations are ordered by distance and then by sort order.
                    string Observations(Guid inspection) => string.Join(",", context.SECOBS.Where(o => o.OBS_Inspection_FK == inspection)
                        .OrderBy(o => o.OBS_Distance).ThenBy(o => o.OBS_SortOrder).ToList().Select(o => o.OBS_OpCode + "@" + o.OBS_Distance + "#" + o.OBS_SortOrder));
                    // AMH and MWL are inserted at distance 0 ahead of the existing BAB.
                    // Renumbering from 1 turns BAB@0 (sort 1) into #3 and BAB@5 (sort 2) into #4.
                    Assert.Equal("AMH@0#1,MWL@0#2,BAB@0#3,BAB@5#4", Observations(withCatalog));
                    // The inspection without a catalog is left as it was.
                    Assert.Equal("BAB@0#1", Observations(withoutCatalog));
                    // Single requires exactly one MWL in the database, so only the inspection with
                    // a catalog received one, with Q3 value "0" and a code reference set.
                    SECOBS waterLevel = context.SECOBS.Single(o => o.OBS_OpCode == "MWL");
                    Assert.Equal("0", waterLevel.OBS_Q3_Value);
                    Assert.NotNull(waterLevel.OBS_Code_REF);
                }
            }
        }
    }
}
