using System;
using System.Drawing;
using System.IO;
using System.Linq;
using LaserScan.Reporting;
using TORLATIX.Core;
using TORLATIX.LaserScan.App;
using TORLATIX.LaserScan.Reporting;
using Xunit;

namespace LaserScan.Tests
{
    public class LaserScanTests
    {
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lasertest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static clsConfiguration Ini(string dir, string name, string text)
        {
            File.WriteAllText(Path.Combine(dir, name), text);
            return new clsConfiguration(dir, "", name);
        }

        // The 3D view's configuration from a scan's video index file: the laser type picks the section of the scan
        // properties, the [RadiusScan] lines give the slices, the camera defaults to a distance of 1.
        [Fact]
        public void ExportConfiguration_ReadsTheScanOfItsLaserType()
        {
            string dir = NewFolder();
            var app = Ini(dir, "app.ini", "[3D]\r\nshowGrid=0\r\n");
            var video = Ini(dir, "video.idx",
                "[Application]\r\nLaserType=5\r\n" +
                "[RingLaserScan]\r\nminRadiusScaleMM=140\r\nmaxRadiusScaleMM=160.5\r\n" +
                "[DigiSewerLaserScan]\r\nminRadiusScaleMM=999\r\n" +
                "[RadiusScan]\r\nSCAN1=\"DMM:1250;OPC:2.5;RMM:150.5,151\"\r\nSCAN2=\"DMM:1300;OPC:2.0;RMM:149,150,152\"\r\n");

            var cfg = new ExportConfigurationAdapter(app, video);

            Assert.Equal(140, cfg.scanProperties.MinRadiusScaleMM);
            Assert.Equal(160.5, cfg.scanProperties.MaxRadiusScaleMM);
            Assert.False(cfg._3D_ShowGrid);
            Assert.Equal(1.0, cfg.View3D_CD);
            LaserData[] slices = cfg.LaserData;
            Assert.Equal(2, slices.Length);
            Assert.Equal(1300f, slices[1].distMM);
            Assert.Equal(new[] { 150.5f, 151f }, slices[0].radiiMM);

            // A scan without radius lines has no slices (no exception).
            var empty = new ExportConfigurationAdapter(app, Ini(dir, "empty.idx", "[Application]\r\nLaserType=6\r\n"));
            Assert.Empty(empty.LaserData);
        }

        // Front views are found by the distance in their file names, rounded to the mm; a distance without a picture gives none.
        [Fact]
        public void FrontView_IsFoundByDistance()
        {
            string dir = NewFolder();
            using (var bmp = new Bitmap(4, 3)) bmp.Save(Path.Combine(dir, "FV_000123_a.png"));
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "x");

            var provider = new ScanExFrontScanProvider(dir);

            using (Bitmap fv = provider.GetFrontView(122.6))
                Assert.Equal(4, fv.Width);
            Assert.Null(provider.GetFrontView(500));
        }

        // The colour map dialog's settings: the five radius values land in the "LaserScan" section of the file.
        [Fact]
        public void ColorMapSetup_WritesTheRadiusRange()
        {
            string dir = NewFolder();
            string file = Path.Combine(dir, "header.ini");
            ColorMapDialogSetup.PrepareColorMapDialogConfig(file, 140f, 160f, 142.5f, 158f, 150.25f);

            var cfg = new clsConfiguration(dir, "", "header.ini");
            Assert.Equal(142.5, cfg.GetDouble("LaserScan", "minRadiusMM", 0));
            Assert.Equal(150.25, cfg.GetDouble("LaserScan", "avgRadiusAllMM", 0));
        }

        // Side scan: the radii become grey values over the scale range (clamped), the picture is cut into slices of
        // 1000 px named as the scan explorer reads them (SSnnnn_from_to_width), the last one narrower.
        [Fact]
        public void SideScan_RadiiBecomeGreySlices()
        {
            string dir = NewFolder();
            var radii = new float[2500][];
            for (int x = 0; x < radii.Length; x++)
                radii[x] = new[] { 100f, 228f, 400f };

            TORLATIX.Core.clsBMP grey = SideScanHelper.CreateOutputGrayScaleImage(2, radii.Length, radii, 100f, 356f, 0, 0, dir);
            Assert.True(File.Exists(Path.Combine(dir, "Radii.png")));
            Assert.Equal(System.Drawing.Imaging.PixelFormat.Format8bppIndexed, grey.bitmap.PixelFormat);
            Assert.Equal(0, TORLATIX.Core.clsBMP.GetByteAt(grey.bitmap, 5, 0));
            Assert.Equal(128, TORLATIX.Core.clsBMP.GetByteAt(grey.bitmap, 5, 1));
            Assert.Equal(255, TORLATIX.Core.clsBMP.GetByteAt(grey.bitmap, 5, 2));

            SideScanHelper.SplitBitmapIntoFixedLengthChunks(1f, radii.Length, grey, 500, dir);
            Assert.Equal(new[] { "SS0000_500_1500_1000.png", "SS0001_1500_2500_1000.png", "SS0002_2500_3000_500.png" },
                Directory.GetFiles(dir, "SS*.png").Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }

        // The scan explorer as VX drives it: started in viewer mode, it opens a DigiSewer scan (header, side scan strips,
        // front views), answers where it stands and tells VX the scan is loaded.
        [Fact]
        public void ScanExplorer_OpensAScanFromVX()
        {
            string dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, "HEADER_DS2.TXT"),
                "[HEADER]\r\nSECTION_NAME=S1\r\nDIAMETER=300\r\nSAMPLEHEIGHT=942\r\nDISTANCE_START=0\r\nDISTANCE_END=1999\r\nCENTERX=320\r\nCENTERY=240\r\nVIEWRADIUSX=240\r\nFACTORRY=1\r\n");
            Directory.CreateDirectory(Path.Combine(dir, "SIDESCAN"));
            Directory.CreateDirectory(Path.Combine(dir, "FRONTVIEW"));
            using (var ss = new Bitmap(1000, 942)) { ss.Save(Path.Combine(dir, "SIDESCAN", "SS0000_0_999_1000.jpg")); ss.Save(Path.Combine(dir, "SIDESCAN", "SS0001_1000_1999_1000.jpg")); }
            using (var fv = new Bitmap(640, 480)) { fv.Save(Path.Combine(dir, "FRONTVIEW", "FV0000_000000.jpg")); fv.Save(Path.Combine(dir, "FRONTVIEW", "FV0001_001000.jpg")); }
            // the window layout folder of the scan explorer's settings, as an installation has it
            string settings = clsConfiguration.GetWritableConfiguration("ScanExplorer", "ScanExplorer").DocumentPath.Replace('\\', '/');
            Directory.CreateDirectory(Path.Combine(settings, "layout"));

            var messages = new System.Collections.Generic.List<string>();
            var scanEx = new TORLATIX.ScanExplorer.cInterface();
            scanEx.MsgFromScanExplorer += (msg, parms) => messages.Add(msg);
            Assert.True(scanEx.MsgFromValvaRia("INIT", AppDomain.CurrentDomain.BaseDirectory + ";VALVARIA_VIEWER"));
            Assert.True(scanEx.MsgFromValvaRia("LOADPROJECT", Path.Combine(dir, "HEADER_DS2.TXT")));
            Assert.Contains("LOADED", messages);
            Assert.Equal(0.0, double.Parse(scanEx.GetScanExParam("DISTANCEM")));

            // VX moves it to a distance and clock position; a distance past the scan's end stops at its end.
            Assert.True(scanEx.MsgFromValvaRia("SETPOSITION", "1.25;3"));
            Assert.Equal(1.25, double.Parse(scanEx.GetScanExParam("DISTANCEM")), 3);
            Assert.Equal(3.0, double.Parse(scanEx.GetScanExParam("CLOCKH")), 1);
            scanEx.MsgFromValvaRia("SETPOSITION", "5;3");
            Assert.Equal(1.999, double.Parse(scanEx.GetScanExParam("DISTANCEM")), 3);
            scanEx.MsgFromValvaRia("CLOSE", "");
        }

        // The scan explorer's margins around the scan: an area docked at the top of its window counts as top panes, one
        // at the bottom as bottom panes.
        [Fact]
        public void ScanExplorer_DockAreasCountOnTheirOwnSide()
        {
            Type main = typeof(TORLATIX.ScanExplorer.cInterface).Assembly.GetType("TORLATIX.ScanExplorer.frmMain");
            object frm = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(main);
            GC.SuppressFinalize(frm);
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            var dock = new Infragistics.Win.UltraWinDock.UltraDockManager();
            foreach (var (side, height) in new[] { (Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, 40), (Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, 70) })
            {
                var area = new Infragistics.Win.UltraWinDock.DockAreaPane(side) { Size = new Size(100, height) };
                area.Panes.Add(new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Windows.Forms.Control()));
                dock.DockAreas.Add(area);
            }
            var bars = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager();
            bars.Toolbars.Add("TOOLS").Visible = false;
            main.GetField("_UltraDockManager1", flags).SetValue(frm, dock);
            main.GetField("_UltraToolbarsManager1", flags).SetValue(frm, bars);

            main.GetMethod("AdjustPanelSize", flags).Invoke(frm, null);

            Assert.Equal(40, main.GetField("m_topPanesHeight", flags).GetValue(frm));
            Assert.Equal(70, main.GetField("m_bottomPanesHeight", flags).GetValue(frm));
        }

        // Units: the video index file wins over the application settings; without any unit a ring laser scan is metric.
        [Fact]
        public void Units_VideoIndexWinsOverApplication()
        {
            string dir = NewFolder();
            var app = Ini(dir, "app.ini", "[Application]\r\nUnit=m\r\nLaserType=1\r\n");
            var video = Ini(dir, "video.idx", "[Application]\r\nUnit=ft\r\nLaserType=1\r\n");
            var units = ConfigUnitProvider.Instance;

            units.ReadUnitsFromApplicationConfig(app, false);
            units.ReadUnitsFromVideoIndexFile(video, false);
            Assert.Equal(clsUC.enmMeasureUnit.Imperial, units.GetUnit());

            units.ReadUnitsFromApplicationConfig(Ini(dir, "app2.ini", "[Application]\r\nLaserType=1\r\n"), false);
            units.ReadUnitsFromVideoIndexFile(Ini(dir, "video2.idx", "[Application]\r\nLaserType=1\r\n"), false);
            Assert.Equal(clsUC.enmMeasureUnit.Metric, units.GetInputUnit());
        }

        // The CSV export's data: contractor and the twelve custom cells from the application settings, one row per scan.
        [Fact]
        public void CsvExportData_TakesContractorCellsAndScans()
        {
            string dir = NewFolder();
            var app = Ini(dir, "app.ini", "[Contractor]\r\nCompanyName=Pipe Co\r\n[Printing]\r\nCell03Label=Street\r\nCell03Value=Main St\r\n");
            string video = Path.Combine(dir, "clip.mpg");
            File.WriteAllText(video, "");

            var data = new LaserScanCsvExportDataProvider(app, new FileInfo(video), "clip.idx",
                new[] { 1000, 1010 }, new[] { 1.5f, 2f }, new[] { 150f, 151f }, new[] { 300f, 302f }, new[] { 70685f, 71000f },
                new[] { new[] { 150f }, new[] { 151f } }, 2);

            Assert.Equal("Pipe Co", data.ContractorCompanyName);
            Assert.Equal(12, data.CustomCells.Count);
            Assert.Equal(("Street", "Main St"), data.CustomCells[2]);
            Assert.Equal(2, data.ScanData.Length);
            Assert.Equal(1010, data.ScanData[1].DistMM);
            Assert.Equal(302f, data.ScanData[1].MedDiamMM);
        }
    }
}
