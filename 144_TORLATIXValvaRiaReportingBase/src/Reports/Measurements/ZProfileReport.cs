/*
 * Replaces the ZedGraph picture made by the base classes with a ScottPlot image of an inclination
 * plot built from the section's WKT shape, and adds the surface altitudes at both ends to the
 * measurement row.
 */
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.MapAnd3DSharedUI;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using ScottPlot.WinForms;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports.Measurements
{
    public class ZProfileReport : InclinationReport
    {
        private InclinationPlot _zProfile;

        public ZProfileReport(string reportFile, ReportObjectAndInspection objectAndInspection, InclinationPlot zProfile)
     : base(reportFile, objectAndInspection, false)
        {
            _zProfile = zProfile;
        }

        protected override bool CreateMeasurement()
        {
            // A fresh plot replaces the one passed to the constructor, built from the section
            // shape between the inspection's from and to nodes.
            _zProfile = new InclinationPlot();
            _zProfile.UpdateData(new Section(new WCSection { OBJ_Shape_WKT = m_objectAndInspection.m_section?.OBJ_Shape_WKT }), true, m_objectAndInspection.NodeFromKey, m_objectAndInspection.NodeToKey, null, null, 0, 0, 0);
            return base.CreateMeasurement();
        }

        protected override void PrepareDataSet()
        {
            // The base call renders its own bitmap first; that bitmap is disposed below and
            // replaced by the plot image.
            base.PrepareDataSet();

            var mmHeight = 256; //in mm
            var mmWidth = 138; //in mm
            _zProfile.FontSizeInPixels = 83;
            // 300 * 256 / 25.4 = 3023.6, truncated to 3023 pixels; the 138 mm value gives 1629 in
            // the same way.
            int width_px = (int)((300 * mmHeight) / 25.4);

            int height_px = (int)((300 * mmWidth) / 25.4);

            _zProfile.Width = width_px;
            _zProfile.Height = height_px;
            m_graphBitmap?.Dispose();
            using (var plotImage = _zProfile.Plot.GetImage(width_px, height_px))
            {
                m_graphBitmap = plotImage.GetBitmap();
            }
        }
        protected override string GetPreviewFileStart()
        {
            return "PreviewZProfile";
        }

        protected override void FillMeasurementTable(DataRow row)
        {
            base.FillMeasurementTable(row);
            var altitudes = ShapeWKT.Parse(m_objectAndInspection.m_section?.OBJ_Shape_WKT)?.Points?.Select(point => point.Z);

            //WKT is always from higher to the lower,
            //startAlt and endAlt = surface altitude
            if (altitudes != null && altitudes.Any())
            {
                // With Z values 12.5, 11.0 and 9.8, EndAlt becomes 12.5 and StartAlt 9.8; both
                // columns must already exist in the row's table, or the indexer throws.
                row["EndAlt"] = altitudes.First();
                row["StartAlt"] = altitudes.Last();
            }

        }

    }
}
