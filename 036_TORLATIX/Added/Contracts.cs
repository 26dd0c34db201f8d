using System.Drawing;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;

namespace LaserScan.Reporting
{
    /// <summary>The front-view image of a scan at a distance (null where there is none).</summary>
    public interface IFrontScanProvider
    {
        Bitmap GetFrontView(double distanceMM);
    }
}

namespace TORLATIX.LaserScan.Reporting
{
    /// <summary>What the 3D view reads and keeps of a scan's settings.</summary>
    public interface I3dConfiguration
    {
        IWindowPosition WindowPosition { get; }
        LaserData[] LaserData { get; }
        IScanProperties scanProperties { get; }
        double View3D_CX { get; }
        double View3D_CY { get; }
        double View3D_CZ { get; }
        double View3D_CDX { get; }
        double View3D_CDY { get; }
        double View3D_CDZ { get; }
        double View3D_CRX { get; }
        double View3D_CRY { get; }
        double View3D_CRZ { get; }
        double View3D_CRW { get; }
        double View3D_CD { get; }
        bool Printing_UnitMM { get; }
        bool Application_ForceHWAcceleration { get; }
        bool _3D_ShowGrid { get; set; }
        int Application_LaserType { get; }
    }

    /// <summary>A window's saved place.</summary>
    public interface IWindowPosition
    {
        int wndTop { get; set; }
        int wndLeft { get; set; }
        int wndWidth { get; set; }
        int wndHeight { get; set; }
    }

    /// <summary>The scale and start values of a scan.</summary>
    public interface IScanProperties
    {
        double StartAngleDEG { get; }
        double MinRadiusScaleMM { get; }
        double MaxRadiusScaleMM { get; }
        double StartDepthM { get; }
        double AvgInclPC { get; }
    }

    /// <summary>What the export dialog asks of the document.</summary>
    public interface I3dExportOptions
    {
        string DocumentFullName { get; }
        int ExportFormat { get; set; }
    }

    /// <summary>The 3D view as the export dialog uses it.</summary>
    public interface IExportViewport
    {
        int GetNumOfTriangles();
        void RegenerateEntities();
        void ExportObjCallback(string filename);
        void ExportAutodeskCallback(string filename);
    }

    /// <summary>
    /// One scan line of the index file's [RadiusScan] section, "DMM:distance;...;RMM:r1,r2,...":
    /// its distance and its radii in mm.
    /// </summary>
    public class LaserData
    {
        public float distMM;
        public float[] radiiMM = new float[0];

        public LaserData(string value)
        {
            foreach (string part in value.Trim('"', ' ').Split(';'))
            {
                string[] kv = part.Trim().Split(':');
                if (kv.Length < 2) continue;
                if (kv[0] == "DMM")
                    distMM = float.Parse(kv[1].Trim(), CultureInfo.InvariantCulture);
                else if (kv[0] == "RMM")
                    radiiMM = kv[1].Split(',').Select(r => float.Parse(r.Trim(), CultureInfo.InvariantCulture)).ToArray();
            }
        }
    }

    /// <summary>A window position kept in a section of the application's settings.</summary>
    public class WindowPositionAdapter : IWindowPosition
    {
        readonly clsConfiguration _config;
        readonly string _section;

        public WindowPositionAdapter(clsConfiguration config, string section)
        {
            _config = config;
            _section = section;
        }

        public int wndTop { get => _config.GetInt(_section, "wndTop", 0); set => _config.Set(_section, "wndTop", value); }
        public int wndLeft { get => _config.GetInt(_section, "wndLeft", 0); set => _config.Set(_section, "wndLeft", value); }
        public int wndWidth { get => _config.GetInt(_section, "wndWidth", 0); set => _config.Set(_section, "wndWidth", value); }
        public int wndHeight { get => _config.GetInt(_section, "wndHeight", 0); set => _config.Set(_section, "wndHeight", value); }
    }

    /// <summary>The scan properties kept in the video index file under the laser scan type's section.</summary>
    public class ScanPropertiesAdapter : IScanProperties
    {
        readonly string _section;
        readonly clsConfiguration _video;

        public ScanPropertiesAdapter(string laserScanType, clsConfiguration video)
        {
            _section = laserScanType;
            _video = video;
        }

        public double StartAngleDEG => _video.GetDouble(_section, "startAngleDEG", 0);
        public double MinRadiusScaleMM => _video.GetDouble(_section, "minRadiusScaleMM", 0);
        public double MaxRadiusScaleMM => _video.GetDouble(_section, "maxRadiusScaleMM", 0);
        public double StartDepthM => _video.GetDouble(_section, "startDepthM", 0);
        public double AvgInclPC => _video.GetDouble(_section, "avgInclPC", 0);
    }
}
