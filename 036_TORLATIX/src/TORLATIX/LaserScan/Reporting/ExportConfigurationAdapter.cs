/*
 * Exposes an application settings store and a video settings store through the I3dConfiguration
 * interface. Most properties read their store on every access, passing a default for missing keys;
 * only the grid flag is written back. The laser-scan type name is fixed once in the constructor
 * and handed to each scan-properties adapter.
 */
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.VB;
using System.Linq;

namespace TORLATIX.LaserScan.Reporting
{

    public class ExportConfigurationAdapter : I3dConfiguration
    {
        readonly clsConfiguration _app;
        readonly clsConfiguration _video;
        readonly string _laserScanType;
        public ExportConfigurationAdapter(clsConfiguration app, clsConfiguration video)
        {
            _app = app;
            _video = video;
            // Must follow the assignment of _video, since Application_LaserType reads it.
            // Scankanone and TORLATIXScanTool both map to "RingLaserScan", and any other value,
            // including unmapped numbers, gives "Undefined".
            _laserScanType = (enmLaserType)Application_LaserType switch
            {
                enmLaserType.Scankanone => "RingLaserScan",
                enmLaserType.TORLATIXScanTool => "RingLaserScan",
                enmLaserType.DigiSewer => "DigiSewerLaserScan",
                _ => "Undefined"
            };
        }

        public bool Printing_UnitMM => _app.GetBool("Printing", "unitMM", true);
        public bool Application_ForceHWAcceleration => _app.GetBool("Application", "ForceHWAcceleration", true);
        public IWindowPosition WindowPosition => new WindowPositionAdapter(_app, "3D");
        public bool _3D_ShowGrid
        {
            get => _app.GetBool("3D", "showGrid", true);
            set => _app.Set("3D", "showGrid", value);
        }
        public int Application_LaserType => _video.GetInt("Application", "LaserType", 0);
        public LaserData[] LaserData
        {
            get
            {
                // A missing section becomes an empty 0×2 table, so the result is an empty array.
                // Only the value column (index 1) of each row is used.
                string[,] keysAndValues = _video.GetKeysAndValues("RadiusScan") ?? new string[0, 2];
                return Enumerable.Range(0, keysAndValues.GetLength(0)).Select(i => new LaserData(keysAndValues[i, 1])).ToArray();
            }
        }
        public double View3D_CX => _video.GetDouble("view3D", "cx", 0);
        public double View3D_CY => _video.GetDouble("view3D", "cy", 0);
        public double View3D_CZ => _video.GetDouble("view3D", "cz", 0);
        public double View3D_CDX => _video.GetDouble("view3D", "cdx", 0);
        public double View3D_CDY => _video.GetDouble("view3D", "cdy", 0);
        public double View3D_CDZ => _video.GetDouble("view3D", "cdz", 0);
        public double View3D_CRX => _video.GetDouble("view3D", "crx", 0);
        public double View3D_CRY => _video.GetDouble("view3D", "cry", 0);
        public double View3D_CRZ => _video.GetDouble("view3D", "crz", 0);
        public double View3D_CRW => _video.GetDouble("view3D", "crw", 0);
        /// <summary>
        /// Defaults to 1 while the other view values default to 0.
        /// </summary>
        public double View3D_CD => _video.GetDouble("view3D", "cd", 1);

        /// <summary>
        /// Built anew on each access but with the type name captured at construction, so a later
        /// LaserType change is not reflected here.
        /// </summary>
        public IScanProperties scanProperties => new ScanPropertiesAdapter(_laserScanType, _video);
    }
}
