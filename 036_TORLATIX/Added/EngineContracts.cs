using System;
using System.Collections.Generic;

namespace LaserScan.Reporting.Engine.Contracts
{
    /// <summary>The values of one scan line in a laser scan report.</summary>
    public class ReportDataPoint
    {
        public int DistMM { get; }
        public float OvalityPC { get; }
        public float MedDiamMM { get; }
        public float AvgRadiusMM { get; }
        public float InclinationPC { get; }
        public float AreaMM2 { get; }
        public float[] RadiusMM { get; }

        public ReportDataPoint(int distMM, float ovalityPC, float medDiamMM, float avgRadiusMM, float inclinationPC, float areaMM2, float[] radiusMM)
        {
            DistMM = distMM;
            OvalityPC = ovalityPC;
            MedDiamMM = medDiamMM;
            AvgRadiusMM = avgRadiusMM;
            InclinationPC = inclinationPC;
            AreaMM2 = areaMM2;
            RadiusMM = radiusMM;
        }
    }

    /// <summary>What a laser scan's CSV export is made from: the video, the contractor, the custom cells and the scan lines.</summary>
    public interface ICsvExportDataProvider
    {
        string VideoFileName { get; }
        DateTime VideoFileDate { get; }
        string TimeDistanceFileName { get; }
        string ContractorCompanyName { get; }
        string ContractorStreet { get; }
        string ContractorCity { get; }
        string ContractorTelephone { get; }
        string ContractorFax { get; }
        string ContractorHomepage { get; }
        IReadOnlyList<(string Label, string Value)> CustomCells { get; }
        ReportDataPoint[] ScanData { get; }
    }
}
