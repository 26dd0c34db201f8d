using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2017.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Database.Model;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>IsyBau 2017 XML import: the master data's shaft and pipe mapped onto the ValvaRia model with their geometry.</summary>
    public class IsyBauImportTests
    {
        private static PunktType Punkt(decimal x, decimal y, decimal z) =>
            new PunktType { Rechtswert = x, RechtswertSpecified = true, Hochwert = y, HochwertSpecified = true, Punkthoehe = z, PunkthoeheSpecified = true };

        [Fact]
        public void IsyBau2017ImportMapsTheShaftOutlineAndThePipeLineWithTheirHeights()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxisybau-templates")).FullName;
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

            new IsyBau2017VxModelMappingHandler(null).HandleRequest(context);

            var model = context.GetValvariaModel<ValvariaModelImport>();
            NODE node = model.Nodes.Single(n => n.OBJ_Key == "S1");
            Assert.StartsWith("POLYGON", node.OBJ_Shape_WKT);
            Assert.Equal(new decimal?[] { 10m, 11m, 11m, 10m }, ShapeWKTHelper.GetPoints(node.OBJ_Shape_WKT).Select(p => p.X).ToArray());
            SECTION section = model.Sections.Single(s => s.OBJ_Key == "H1");
            Assert.Equal(1, section.OBJ_FlowDir);
            Assert.Equal(new decimal?[] { 98m, 99m }, ShapeWKTHelper.GetPoints(section.OBJ_Shape_WKT).Select(p => p.Z).ToArray());
        }
    }
}
