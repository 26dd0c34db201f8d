/*
 * Exercises the IsyBau import and export handlers one at a time on models built in code. Import
 * tests fill an IsyBau 2017 standard model with master data or condition data, and put it in a
 * context with empty ValvaRia and media models. They then run the mapping handler and inspect the
 * nodes, sections, inspections and entries it produced; two tests run the sort order handlers on
 * the result. One test writes a real XML file with a broken element for the parsing handler. Two
 * export tests check the IsyBau 2001 film file model and the sections file written for master data
 * alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using IsyBau2001StandardModel = TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities.IsyBau2001StandardModel;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2017.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Database.Model;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>IsyBau 2017 XML import: the master data's shaft and pipe mapped onto the ValvaRia model with their geometry.</summary>
    public class IsyBauImportTests
    {
        /// <summary>
        /// Builds a point with all three coordinates marked as present; with XmlSerializer an
        /// optional value-type element counts as absent unless its Specified flag is true.
        /// </summary>
        private static PunktType Punkt(decimal x, decimal y, decimal z) =>
            new PunktType { Rechtswert = x, RechtswertSpecified = true, Hochwert = y, HochwertSpecified = true, Punkthoehe = z, PunkthoeheSpecified = true };

        [Fact]
        public void IsyBau2017ImportMapsTheShaftOutlineAndThePipeLineWithTheirHeights()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            // The template directory is created if missing, and its full path is handed to the
            // template catalog provider before the mapping handler runs.
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxisybau-templates")).FullName;
            // A shaft node whose outline is two connected edges; its own point is a separate
            // position and does not appear among the outline's points.
            var shaft = new AbwassertechnischeAnlageType
            {
                Objektbezeichnung = "S1", Objektart = AbwassertechnischeAnlageType.ObjektartConsts.Knoten,
                Knoten = new StammKnotenType { KnotenTyp = StammKnotenType.KnotenTypConsts.Schacht },
                Geometrie = new GeometrieType
                {
                    Geometriedaten = new GeometrieTypeGeometriedaten
                    {
                        Knoten = new List<PunktType> { Punkt(3500000.1m, 5700000.2m, 100.5m) },
                        Polygone = new List<GeometrieTypeGeometriedatenPolygon>
                        {
                            new GeometrieTypeGeometriedatenPolygon
                            {
                                // The edges run (10,20) to (11,20) to (11,21); the expected X
                                // values 10, 11, 11, 10 show that the outline is taken from the
                                // edge points and closed back at its first point.
                                Kante = new List<KanteType>
                                {
                                    new KanteType { Start = Punkt(10m, 20m, 100m), Ende = Punkt(11m, 20m, 100m) },
                                    new KanteType { Start = Punkt(11m, 20m, 100m), Ende = Punkt(11m, 21m, 100m) },
                                }
                            }
                        }
                    }
                }
            };
            // A pipe from S1 to S2 whose line starts at height 99 and ends at 98.
            var pipe = new AbwassertechnischeAnlageType
            {
                Objektbezeichnung = "H1", Objektart = AbwassertechnischeAnlageType.ObjektartConsts.Kante,
                Kante = new StammKanteType { KantenTyp = "0", KnotenZulauf = "S1", KnotenZulaufTyp = "0", KnotenAblauf = "S2", KnotenAblaufTyp = "0" },
                Geometrie = new GeometrieType
                {
                    Geometriedaten = new GeometrieTypeGeometriedaten
                    {
                        Kanten = new List<KanteType> { new KanteType { Start = Punkt(1m, 2m, 99m), Ende = Punkt(4m, 6m, 98m) } }
                    }
                }
            };
            var standard = new Identifikation2017
            {
                Admindaten = new AdmindatenType(),
                Datenkollektive = new DatenkollektiveType
                {
                    Stammdatenkollektiv = new List<StammdatenType> { new StammdatenType { AbwassertechnischeAnlage = new List<AbwassertechnischeAnlageType> { shaft, pipe } } }
                }
            };
            // The same settings are built again in MappingContext for the condition data tests.
            var config = new DataExchangeImportConfig
            {
                ImportFilesNames = new List<string> { Path.Combine(Path.GetTempPath(), "isybau2017.xml") },
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "ISYBAU", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                WorkstationId = Guid.NewGuid().ToString(),
                DefaultProjectUsage = "0",
                DefaultProjectStatus = "0",
                DefaultProjectCountry = "DEU",
                ProjectRootCatalog = Path.GetTempPath(),
                ProjectName = "ISYBAU",
            };
            var context = new DataExchangeContext("ISYBAU 2017", config);
            context.SetStandardModel(standard);
            // The handler fills the ValvaRia model placed here, which the test reads back
            // afterwards; an empty media model is placed alongside it.
            context.SetValvariaModel(new ValvariaModelImport());
            context.SetMediaModel(new MediaImportModel());

            new IsyBau2017VxModelMappingHandler(null).HandleRequest(context);

            var model = context.GetValvariaModel<ValvariaModelImport>();
            NODE node = model.Nodes.Single(n => n.OBJ_Key == "S1");
            Assert.StartsWith("POLYGON", node.OBJ_Shape_WKT);
            Assert.Equal(new decimal?[] { 10m, 11m, 11m, 10m }, ShapeWKTHelper.GetPoints(node.OBJ_Shape_WKT).Select(p => p.X).ToArray());
            SECTION section = model.Sections.Single(s => s.OBJ_Key == "H1");
            // The section's points come out with heights 98 then 99, the reverse of the edge's
            // start at 99 and end at 98, together with a flow direction of 1.
            Assert.Equal(1, section.OBJ_FlowDir);
            Assert.Equal(new decimal?[] { 98m, 99m }, ShapeWKTHelper.GetPoints(section.OBJ_Shape_WKT).Select(p => p.Z).ToArray());
        }

        /// <summary>
        /// Builds a mapping context around the given standard model with the same root paths,
        /// config and empty target models as the first test, for the condition data tests below.
        /// </summary>
        private static DataExchangeContext MappingContext(Identifikation standard)
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxisybau-templates")).FullName;
            var config = new DataExchangeImportConfig
            {
                ImportFilesNames = new List<string> { Path.Combine(Path.GetTempPath(), "isybau2017.xml") },
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "ISYBAU", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                WorkstationId = Guid.NewGuid().ToString(),
                DefaultProjectUsage = "0",
                DefaultProjectStatus = "0",
                DefaultProjectCountry = "DEU",
                ProjectRootCatalog = Path.GetTempPath(),
                ProjectName = "ISYBAU",
            };
            var context = new DataExchangeContext("ISYBAU 2017", config);
            context.SetStandardModel(standard);
            context.SetValvariaModel(new ValvariaModelImport());
            context.SetMediaModel(new MediaImportModel());
            return context;
        }

        [Fact]
        public void IsyBau2017ImportTakesAShaftInspectionWithLeakTestProtocolsAndNumbersNewObjectsAfterTheHighestSortOrder()
        {
            // An inspected object with Anlagentyp 3 and a Knoten element under its optical
            // inspection, mapped as a shaft with a node inspection; the leak test with a protocol
            // file rides along, and that mapping must still happen.
            var shaft = new InspizierteAbwassertechnischeAnlageType
            {
                Objektbezeichnung = "S7", Anlagentyp = "3",
                OptischeInspektion = new OptischeInspektionType { Knoten = new KnotenType() },
                Dichtheitspruefungen = new List<DichtheitType> { new DichtheitType { PruefProtokolle = new List<DokumentenType> { new DokumentenType { Dateiname = "protokoll.pdf" } } } }
            };
            var standard = new Identifikation2017
            {
                Admindaten = new AdmindatenType(),
                Datenkollektive = new DatenkollektiveType
                {
                    Zustandsdatenkollektiv = new List<ZustandsdatenType> { new ZustandsdatenType { InspizierteAbwassertechnischeAnlage = new List<InspizierteAbwassertechnischeAnlageType> { shaft } } }
                }
            };
            var context = MappingContext(standard);

            new IsyBau2017VxModelMappingHandler(null).HandleRequest(context);

            var model = context.GetValvariaModel<ValvariaModelImport>();
            NODE node = model.Nodes.Single(n => n.OBJ_Key == "S7");
            // The node inspection must point at the node created for S7.
            Assert.Equal(node.OBJ_PK, model.NodeInspections.Single().INS_Node_FK);

            // A section that already has sort order 7: the shaft gets the next number, not 7 again.
            model.Sections.Add(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "H1", OBJ_SortOrder = 7 });
            // Clearing the mapped sort order makes the shaft one of the objects the sort order
            // handler numbers, and the 7 on the added section is the highest it continues from: 7
            // + 1 = 8.
            node.OBJ_SortOrder = null;
            new IsyBauXmlVxModelSetSortOrderHandler(null).HandleRequest(context);
            Assert.Equal(8, node.OBJ_SortOrder);
        }

        [Fact]
        public void IsyBauXmlImportReadsAFileWithAnEmptyElementByRetryingWithoutIt()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            // 300 pipes make the file long enough that the middle of its text lies inside the pipe
            // list.
            var pipes = Enumerable.Range(1, 300).Select(i => new AbwassertechnischeAnlageType
            {
                Objektbezeichnung = "H" + i, Objektart = AbwassertechnischeAnlageType.ObjektartConsts.Kante,
                Kante = new StammKanteType { KantenTyp = "0", KnotenZulauf = "S" + i, KnotenZulaufTyp = "0", KnotenAblauf = "S" + (i + 1), KnotenAblaufTyp = "0" },
                Geometrie = new GeometrieType
                {
                    Geometriedaten = new GeometrieTypeGeometriedaten { Kanten = new List<KanteType> { new KanteType { Start = Punkt(i, 2m, 99m), Ende = Punkt(i + 1, 6m, 98m) } } }
                }
            }).ToList();
            var standard = new Identifikation2017
            {
                Admindaten = new AdmindatenType(),
                Datenkollektive = new DatenkollektiveType { Stammdatenkollektiv = new List<StammdatenType> { new StammdatenType { AbwassertechnischeAnlage = pipes } } }
            };
            string file = Path.Combine(Path.GetTempPath(), "isybau-empty-" + Guid.NewGuid().ToString("N") + ".xml");
            using (var writer = new StreamWriter(file))
            {
                new XmlSerializer(typeof(Identifikation2017)).Serialize(writer, standard);
            }
            // One pipe in the middle of the file has an empty coordinate element.
            string xml = File.ReadAllText(file);
            // This finds the first Rechtswert opening tag past the middle of the text, and end
            // points just past its closing tag. The splice therefore swaps that one whole element
            // for an empty one.
            int start = xml.IndexOf("<Rechtswert>", xml.Length / 2);
            int end = xml.IndexOf("</Rechtswert>", start) + "</Rechtswert>".Length;
            File.WriteAllText(file, xml.Substring(0, start) + "<Rechtswert></Rechtswert>" + xml.Substring(end));
            // Only the file list and schema type are set; the parsing handler reads the file
            // itself and leaves the standard model in the context.
            var context = new DataExchangeContext("ISYBAU 2017", new DataExchangeImportConfig { ImportFilesNames = new List<string> { file }, SchemaType = "IsyBau 2017" });

            new IsyBauXmlModelParsingHandler(null).HandleRequest(context);

            var read = context.GetStandardModel<Identifikation>().Datenkollektive.Stammdatenkollektiv.Single().AbwassertechnischeAnlage;
            // All 300 pipes must come back in their original order, so the empty element may not
            // cost its own pipe or any after it.
            Assert.Equal(pipes.Select(p => p.Objektbezeichnung), read.Select(p => p.Objektbezeichnung));
            // Exactly one start point is left without its Rechtswert.
            Assert.Equal(1, read.Count(p => !p.Geometrie.Geometriedaten.Kanten[0].Start.RechtswertSpecified));
        }

        [Fact]
        public void IsyBau2017ImportGivesTheEntryOfAConnectionObservedInAShaftBothSizes()
        {
            // The observation's two numeric quantifications, 150 and 100, each with its Specified
            // flag set so the values count as present.
            var connection = new KZustandType
            {
                InspektionsKode = "DCG",
                Quantifizierung1Numerisch = 150m, Quantifizierung1NumerischSpecified = true,
                Quantifizierung2Numerisch = 100m, Quantifizierung2NumerischSpecified = true,
            };
            // The observation sits in the shaft's node inspection data, and the mapping must turn
            // it into a node entry.
            var shaft = new InspizierteAbwassertechnischeAnlageType
            {
                Objektbezeichnung = "S1", Anlagentyp = "3",
                OptischeInspektion = new OptischeInspektionType { Knoten = new KnotenType { Inspektionsdaten = new List<KZustandType> { connection } } }
            };
            var standard = new Identifikation2017
            {
                Admindaten = new AdmindatenType(),
                Datenkollektive = new DatenkollektiveType
                {
                    Zustandsdatenkollektiv = new List<ZustandsdatenType> { new ZustandsdatenType { Kennung = "ZUS01", InspizierteAbwassertechnischeAnlage = new List<InspizierteAbwassertechnischeAnlageType> { shaft } } }
                }
            };
            var context = MappingContext(standard);

            new IsyBau2017VxModelMappingHandler(null).HandleRequest(context);

            // Exactly one entry, carrying the first quantification as Size1 and the second as
            // Size2.
            NODENTRY entry = Assert.Single(context.GetValvariaModel<ValvariaModelImport>().NodeEntries);
            Assert.Equal(150m, entry.NOE_Size1);
            Assert.Equal(100m, entry.NOE_Size2);
        }

        [Fact]
        public void IsyBau2006ImportNumbersTheObjectsWithoutASortOrderAfterTheHighestGivenOne()
        {
            // Only H1 has a sort order, 3. The handler numbers the rest after it: H2 gets 4, then
            // the node S1 gets 5, so here the sections are numbered before the nodes.
            var model = new ValvariaModelImport();
            model.Sections.Add(new SECTION { OBJ_Key = "H1", OBJ_SortOrder = 3 });
            model.Sections.Add(new SECTION { OBJ_Key = "H2" });
            model.Nodes.Add(new NODE { OBJ_Key = "S1" });
            var context = new DataExchangeContext("ISYBAU 2006", new DataExchangeImportConfig());
            context.SetValvariaModel(model);

            new IsyBau2006VxModelSetSortOrderHandler(null).HandleRequest(context);

            Assert.Equal(new int?[] { 3, 4 }, model.Sections.Select(s => s.OBJ_SortOrder).ToArray());
            Assert.Equal(5, model.Nodes.Single().OBJ_SortOrder);
        }

        [Fact]
        public void IsyBau2001FilmFileCarriesThePropertyNumberAndListsAnInspectionWithTwoClipsOnce()
        {
            // The project's object number and description are what the film file must carry as its
            // property number and name.
            var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_ObjectNumber = "4711", PRJ_ObjectDescription = "Kaserne Nord" };
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "H1", OBJ_Type = "SEC", OBJ_City = "Bonn" };
            // The inspection carries its SECTION navigation object as well as the foreign key to
            // it.
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_StartDate = new DateTime(2020, 5, 4), INS_InspectionDir = 1, SECTION = section };
            // Two observations of one inspection, at time frames 0 and 250, each with its own clip
            // media row below.
            var first = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_TimeFrame = 0 };
            var last = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_TimeFrame = 250 };
            // Every collection of the export model is given, the unused ones as empty arrays, so
            // only the one section and its inspection take part.
            var model = new ValvariaModelExport
            {
                Projects = new[] { project },
                Jobs = new[] { new JOB { JOB_PK = Guid.NewGuid(), JOB_Type = "TVI" } },
                Jobpxs = new JOBPX[0],
                Participants = new PARTICIPANT[0],
                Sections = new[] { section },
                SectionInspections = new[] { inspection },
                SectionObservations = new[] { first, last },
                SectionObservationMedias = new[]
                {
                    new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = first.OBS_PK, OMM_Type = "CLI", OMM_FileName = "a.mpg" },
                    new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = last.OBS_PK, OMM_Type = "CLI", OMM_FileName = "b.mpg" },
                },
                Nodes = new NODE[0],
                NodeInspections = new NODINSP[0],
                NodeObservations = new NODOBS[0],
                NodeObservationMedias = new NODOBSMM[0],
            };
            string folder = Path.Combine(Path.GetTempPath(), "vxisybau2001-" + Guid.NewGuid().ToString("N"));
            var config = new DataExchangeExportConfig { ProjectPath = Path.Combine(folder, "project"), ExportFileName = Path.Combine(folder, "export.xml"), ConfigInfo = new ConfigInfo() };
            var context = new DataExchangeContext("ISYBAU 0601", config);
            context.SetValvariaModel(model);

            new IsyBau2001FileZfStandardModelCreatingHandler(null).HandleRequest(context);

            var zf = context.GetStandardModel<IsyBau2001StandardModel>().FileZf;
            Assert.Equal("4711", zf.Liegenschaftsnummer);
            Assert.Equal("Kaserne Nord", zf.Liegenschaftsbezeichnung);
            // Two clips of the same inspection still give a single Untersuchung with a single
            // inspected object, and both films in the order of their observations.
            var untersuchung = Assert.Single(zf.Untersuchung);
            Assert.Equal("H1", Assert.Single(untersuchung.InspizierteAbwassertechnischeAnlage).Name);
            Assert.Equal(new[] { "a.mpg", "b.mpg" }, untersuchung.Film.Select(f => f.Filmname).ToArray());
        }

        [Fact]
        public void IsyBauXmlSectionsExportOfMasterDataWithoutConditionDataWritesTheSectionsFile()
        {
            // Only master data, with no condition data collection, and the export is limited to
            // sections.
            var pipe = new AbwassertechnischeAnlageType { Objektbezeichnung = "H1", Kante = new StammKanteType { KantenTyp = "0" } };
            var model = new Identifikation2017
            {
                Datenkollektive = new DatenkollektiveType { Stammdatenkollektiv = new List<StammdatenType> { new StammdatenType { AbwassertechnischeAnlage = new List<AbwassertechnischeAnlageType> { pipe } } } }
            };
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxisybauxml-" + Guid.NewGuid().ToString("N"))).FullName;
            var config = new DataExchangeExportConfig { ExportFileName = Path.Combine(folder, "export.xml"), ConfigInfo = new ConfigInfo { LimitExportedData = LimitExportedData.Sections } };
            var context = new DataExchangeContext("ISYBAU 2017", config);
            context.SetStandardModel(model);

            new IsyBauXmlExportingHandler(null, new FileStreamProvider()).HandleRequest(context);

            // The sections file is written into the folder of the export file name, not under the
            // export file name itself.
            Assert.Contains("<Objektbezeichnung>H1</Objektbezeichnung>", File.ReadAllText(Path.Combine(folder, "sections.xml")));
        }
    }
}
