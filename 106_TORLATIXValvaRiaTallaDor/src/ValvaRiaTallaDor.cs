/*
 * Loads a comma-separated scan detail file and two optional companion files, a one-row summary and
 * a defect list, converts their distances into the chosen unit, and plots defect current and total
 * current against distance on a ZedGraph control. The Read methods fill the detail, summary and
 * defect lists. CreateGraph then turns the detail entries into two curves, adds dashed threshold
 * lines at 100, 400 and 700, and hooks the resize and zoom events. Later calls such as AddLine,
 * RemoveLine, ShowDefect and SetXAxisPosition work on the pane that CreateGraph stored, and most
 * of them return early while it is null. ReadTallaDorDetailFile must run before
 * ReadTallaDorDefectFile and CreateGraph, because the whole-graph defect entry and the X-axis
 * range come from the sorted detail data. A marker placed by SetXAxisPosition is remembered and
 * placed again after zoom, resize, SetXAxisMinMax, AddLine and RemoveLine.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZedGraph;

namespace TORLATIX.ValvaRia.TallaDor
{
	/// <summary>
	/// Draws a graph with tallador data
	/// </summary>
    public class ValvaRiaTallaDor
    {
        /// <summary>
        /// Context key passed to every Translation.Txt call, so each translated string is looked up
        /// under this class's name.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.ValvaRia.TallaDor.ValvaRiaTallaDor";
        /// <summary>
        /// Stored by the constructor and read nowhere else in this class.
        /// </summary>
        private Guid m_inspPK;
        /// <summary>
        /// Path of the detail file. The summary and defect file names are built from it by
        /// inserting a suffix before its extension.
        /// </summary>
        private string m_fileName;
        /// <summary>
        /// Target unit for every distance read from the files. ConvertUnit handles "ft" and "m",
        /// and any other value leaves numbers unchanged. It also appears in brackets in the X-axis
        /// title.
        /// </summary>
        private string m_unit;
        /// <summary>
        /// Detail rows in the target unit. After ReadTallaDorDetailFile they are sorted, and
        /// GetMinDistance, GetMaxDistance and the early loop exits treat them as ordered by
        /// ascending distance.
        /// </summary>
        private List<TallaDorDetailEntry> m_listDetailESC;

        // Graph
        private ZedGraphControl m_zgraph;
        /// <summary>
        /// Pane of the control last passed to CreateGraph. While it is null, most public drawing
        /// methods return without doing anything.
        /// </summary>
        private GraphPane m_paneGraph;
        /// <summary>
        /// Holds one LineItem per point list, built on every CreateGraph call, including series
        /// that are not shown. AddLine and RemoveLine pick their curve by the same enum index.
        /// </summary>
        private List<LineItem> m_listLines;
        private List<PointPairList> m_listLinePoints;
        private List<Color> m_listColors;
        private List<string> m_listNames;
        /// <summary>
        /// Line width used for new curves. SetLineWidth keeps it even before a graph exists.
        /// </summary>
        private float m_lineWidth;
        /// <summary>
        /// Grid visibility wanted by the caller. CreateGraph applies it again, so a setting made
        /// before the graph existed still takes effect.
        /// </summary>
        private bool m_showGrids;
        /// <summary>
        /// Dotted, unfilled rectangle drawn around a defect by ShowDefect. It is added to the pane
        /// only on demand and removed again by HideNavigationBox.
        /// </summary>
        private BoxObj m_navigationBox;
        /// <summary>
        /// Small solid red square marking the position chosen through SetXAxisPosition.
        /// </summary>
        private BoxObj m_setXAxisBox;
        /// <summary>
        /// Vertical red line through the centre of the marker square.
        /// </summary>
        private LineObj m_setXAxisLine;
        /// <summary>
        /// Distance last given to SetXAxisPosition. The value -1 means no marker has been placed
        /// yet, and every re-placement call checks for it.
        /// </summary>
        private double m_lastDistance;

        /// <summary>
        /// Horizontal dashed lines at fixed Y values of 100, 400 and 700. They span the whole chart
        /// width whatever the zoom.
        /// </summary>
        private LineObj m_smallThresholdLine;
        private LineObj m_mediumThresholdLine;
        private LineObj m_largeThresholdLine;
        /// <summary>
        /// Labels for the three threshold lines. SetThresholdLabelPositions lifts them above their
        /// lines by an amount that depends on the Y scale.
        /// </summary>
        private TextObj m_smallThresholdText;
        private TextObj m_mediumThresholdText;
        private TextObj m_largeThresholdText;

        // Translatable properties
        private string m_titleAxisX;
        /// <summary>
        /// Translated texts, loaded by InitializeTranslation before InitializeClass, which copies
        /// two of them into m_listNames.
        /// </summary>
        private string m_titleAxisY;
        private string m_titleGraph;
        /// <summary>
        /// Loaded from the translation table but not read anywhere else in this class.
        /// </summary>
        private string m_distance;
        private string m_totalCurrent;
        private string m_finalCorrectedDefectCurrent;

        /// <summary>
        /// Set only after a summary row has been parsed. GetESSummary returns null while it is
        /// false.
        /// </summary>
        private bool m_existsSummary;
        /// <summary>
        /// Parsed summary. It is created anew on each successful ReadTallaDorSummaryFile call.
        /// </summary>
        private TallaDorSummary m_TallaDorSummary;

        /// <summary>
        /// Defect list whose first entry is a synthetic whole-graph range, followed by one entry
        /// per defect file row.
        /// </summary>
        private List<TallaDorDefectEntry> m_listDefectESC;

        /// <summary>
        /// Creates the reader with no data loaded. The Read methods must be called before the graph
        /// can show anything.
        /// </summary>
        public ValvaRiaTallaDor(Guid inspPK, string fileName, string unit)
        {
            // Translations must exist before InitializeClass runs, because InitializeClass copies
            // the two series names into m_listNames. In the reverse order the legend names would
            // be null.
            InitializeTranslation();
            InitializeClass();

            m_inspPK = inspPK;
            m_fileName = fileName;
            m_unit = unit;

            // An empty unit falls back to feet. The unit must not be null, because Equals is
            // called on it.
            if( m_unit.Equals("") )
            {
                m_unit = "ft";
            }
        }

        /// <summary>
        /// Builds all graph objects once, so CreateGraph only has to add them to a pane. Their
        /// positions are updated later in place.
        /// </summary>
        private void InitializeClass()
        {
            m_listDetailESC = new List<TallaDorDetailEntry>();

            m_listLines = new List<LineItem>();

            // Uses data coordinates on both axes, so the box follows the curves when zooming or
            // panning. It stays hidden until ShowDefect sets its bounds.
            m_navigationBox = new BoxObj();
            m_navigationBox.Location.CoordinateFrame = CoordType.AxisXYScale;
            m_navigationBox.ZOrder = ZOrder.H_BehindAll;
            m_navigationBox.Border.Width = 2;
            m_navigationBox.Border.Style = DashStyle.Dot;
            m_navigationBox.Border.Color = Color.Red;
            m_navigationBox.Fill.Type = FillType.None;
            m_navigationBox.IsVisible = false;

            m_setXAxisBox = new BoxObj();
            m_setXAxisBox.Location.CoordinateFrame = CoordType.AxisXYScale;
            m_setXAxisBox.ZOrder = ZOrder.H_BehindAll;
            m_setXAxisBox.Border.Width = 1;
            m_setXAxisBox.Border.Color = Color.Red;
            m_setXAxisBox.Fill.Color = Color.Red;
            m_setXAxisBox.Fill.Type = FillType.Solid;
            m_setXAxisBox.IsVisible = false;

            // Built from (0,1) to (0,0), which gives a line of zero width and full height. With X
            // in data units and Y as a chart fraction it runs the full chart height at whatever X
            // SetXAxisPosition later assigns.
            m_setXAxisLine = new LineObj(Color.Red, 0, 1, 0, 0);
            m_setXAxisLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
            m_setXAxisLine.ZOrder = ZOrder.H_BehindAll;
            m_setXAxisLine.Line.Width = 1;
            m_setXAxisLine.Line.Color = Color.Red;
            m_setXAxisLine.IsVisible = false;

            // X from 0 to 1 as a chart fraction and Y as a scale value, so the line always spans
            // the whole visible width at Y = 100.
            m_smallThresholdLine = new LineObj(Color.Gray, 0, 100, 1, 100);
            m_smallThresholdLine.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            m_smallThresholdLine.ZOrder = ZOrder.H_BehindAll;
            m_smallThresholdLine.Line.Style = DashStyle.Dash;
            m_smallThresholdLine.Line.Width = 1;
            m_smallThresholdLine.Line.Color = Color.LightSlateGray;
            m_smallThresholdLine.IsVisible = true;

            m_mediumThresholdLine = new LineObj(Color.Gray, 0, 400, 1, 400);
            m_mediumThresholdLine.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            m_mediumThresholdLine.ZOrder = ZOrder.H_BehindAll;
            m_mediumThresholdLine.Line.Style = DashStyle.Dash;
            m_mediumThresholdLine.Line.Width = 1;
            m_mediumThresholdLine.Line.Color = Color.LightSlateGray;
            m_mediumThresholdLine.IsVisible = true;

            m_largeThresholdLine = new LineObj(Color.Gray, 0, 700, 1, 700);
            m_largeThresholdLine.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            m_largeThresholdLine.ZOrder = ZOrder.H_BehindAll;
            m_largeThresholdLine.Line.Style = DashStyle.Dash;
            m_largeThresholdLine.Line.Width = 1;
            m_largeThresholdLine.Line.Color = Color.LightSlateGray;
            m_largeThresholdLine.IsVisible = true;

            // Initial label lift of 10 scale units. SetThresholdLabelPositions replaces it with an
            // offset derived from the Y-axis maximum once the axis has been computed.
            int fine_tune_y_by = 10;
            // Placed at 97 % of the chart width, so the label sits near the right edge above its
            // line.
            m_smallThresholdText = new TextObj(Translation.Txt(CLASS_NAME, "txtSmall", "small"), 0.97, 100 + fine_tune_y_by, CoordType.XChartFractionYScale);
            m_smallThresholdText.ZOrder = ZOrder.H_BehindAll;
            m_smallThresholdText.FontSpec.FontColor = Color.LightSlateGray;
            m_smallThresholdText.FontSpec.Size = 8;
            m_smallThresholdText.FontSpec.Border.IsVisible = false;

            m_mediumThresholdText = new TextObj(Translation.Txt(CLASS_NAME, "txtMedium", "medium"), 0.97, 400 + fine_tune_y_by, CoordType.XChartFractionYScale);
            m_mediumThresholdText.ZOrder = ZOrder.H_BehindAll;
            m_mediumThresholdText.FontSpec.FontColor = Color.LightSlateGray;
            m_mediumThresholdText.FontSpec.Size = 8;
            m_mediumThresholdText.FontSpec.Border.IsVisible = false;

            m_largeThresholdText = new TextObj(Translation.Txt(CLASS_NAME, "txtLarge", "large"), 0.97, 700 + fine_tune_y_by, CoordType.XChartFractionYScale);
            m_largeThresholdText.ZOrder = ZOrder.H_BehindAll;
            m_largeThresholdText.FontSpec.FontColor = Color.LightSlateGray;
            m_largeThresholdText.FontSpec.Size = 8;
            m_largeThresholdText.FontSpec.Border.IsVisible = false;

            // No marker has been placed yet.
            m_lastDistance = -1;

            // Exactly two point lists, indexed by (int)TallaDorGraphSelection. CreateGraph writes
            // FinalCorrectedDefectCurrent and TotalCurrent by those indices. The order here must
            // match m_listColors and m_listNames.
            m_listLinePoints = new List<PointPairList>();
            // Index 0 holds the final corrected defect current and index 1 the total current.
            m_listLinePoints.Add(new PointPairList());
            m_listLinePoints.Add(new PointPairList());

            // Index 0 is the colour for the final corrected defect current and index 1 the colour
            // for the total current.
            m_listColors = new List<Color>();
            m_listColors.Add( Color.FromArgb(62, 150, 81) );
            m_listColors.Add( Color.FromArgb(57, 106, 177) );

            // These names come from InitializeTranslation, which has already run by this point.
            m_listNames = new List<string>();
            m_listNames.Add(m_finalCorrectedDefectCurrent);
            m_listNames.Add(m_totalCurrent);

            m_lineWidth = 1f;
            m_showGrids = false;

            // No summary yet, so GetESSummary returns null.
            m_existsSummary = false;

            // Stays null until ReadTallaDorDefectFile succeeds, so GetDefectsList returns null
            // when there is no defect file.
            m_listDefectESC = null;
        }

        private void InitializeTranslation()
        {
            m_titleAxisX = Translation.Txt(CLASS_NAME, "txtTitleAxisX", "Distance");
            m_titleAxisY = Translation.Txt(CLASS_NAME, "txtTitleAxisY", "Values");
            m_titleGraph = Translation.Txt(CLASS_NAME, "txtTitleGraph", "TallaDor graph");
            m_distance = Translation.Txt(CLASS_NAME, "txtDistance", "Distance");
            m_totalCurrent = Translation.Txt(CLASS_NAME, "txtTotalCurrent", "Total Current");
            m_finalCorrectedDefectCurrent = Translation.Txt(CLASS_NAME, "txtFinalCorrectedDefectCurrent", "Defect Current");
        }

        /// <summary>
        /// Releases the lists and detaches the resize and zoom handlers. A list that is already empty is left
        /// in place rather than set to null.
        /// </summary>
        public void Dispose()
        {
            // Every list is cleared and set to null only when it has entries. Any later call that
            // uses one of the nulled lists will fail, so nothing on this object should be called
            // after Dispose.
            if (m_listDetailESC != null && m_listDetailESC.Count > 0)
            {
                m_listDetailESC.Clear();
                m_listDetailESC = null;
            }

            if (m_listDefectESC != null && m_listDefectESC.Count > 0)
            {
                m_listDefectESC.Clear();
                m_listDefectESC = null;
            }

            if (m_listColors != null && m_listColors.Count > 0)
            {
                m_listColors.Clear();
                m_listColors = null;
            }

            if (m_listNames != null && m_listNames.Count > 0)
            {
                m_listNames.Clear();
                m_listNames = null;
            }

            if (m_listLines != null && m_listLines.Count > 0)
            {
                m_listLines.Clear();
                m_listLines = null;
            }

            if (m_listLinePoints != null && m_listLinePoints.Count > 0)
            {
                m_listLinePoints.Clear();
                m_listLinePoints = null;
            }

            // m_zgraph is set only by CreateGraph, so nothing is detached when no graph was ever
            // built.
            if (m_zgraph != null)
            {
                // Resize and zoom are subscribed in CreateGraph. Detaching them here stops the control from
                // calling back into this object.
                m_zgraph.Resize -= OnResize;
                m_zgraph.ZoomEvent -= OnZoom;
            }
        }

        /// <summary>
        /// Reads the scan detail file
        /// </summary>
        public bool ReadTallaDorDetailFile()
        {
            // A missing file is reported as false, and the detail list is left as it was.
            if (!File.Exists(m_fileName))
                return false;

            // The whole file is read into memory at once. The first line is the header and every
            // other line is one data row.
            string[] file_lines = File.ReadAllLines(m_fileName);

            // A completely empty file has no header and counts as failure. A file with only a
            // header succeeds with no rows added.
            if (file_lines.Length < 1)
                return false;

            // A plain comma split with no quote handling. A field containing a comma would shift
            // all later columns.
            List<string> headers = file_lines[0].Split(',').ToList<string>();

            // Rows are appended to the existing list, so a second call adds the same rows again.
            foreach (string str in file_lines.Skip(1))
            {
                InsertNewDetailEntry(headers, str);
            }
            // The sort comes after all rows are added. Every later lookup depends on the resulting
            // order, including the first-and-last distance queries and the early break in the
            // range loops.
            m_listDetailESC.Sort(new DetailsSorter());
            return true;
        }

        /// <summary>
        /// Reads the scan summary file
        /// </summary>
        public bool ReadTallaDorSummaryFile()
        {
            // Derives the companion file name from the detail file name. The suffix goes before
            // the extension. Example: "scan.csv" becomes "scan_summary.csv".
            string base_filename = m_fileName.Substring(0, m_fileName.Length - Path.GetExtension(m_fileName).Length);
            // The detail file's extension is reused for the summary file name.
            string summary_filename = base_filename + "_summary" + Path.GetExtension(m_fileName);

            // No summary file is not an error for the caller; it returns false, and
            // m_existsSummary keeps its previous value.
            if (!File.Exists(summary_filename))
                return false;

            string[] file_lines = File.ReadAllLines(summary_filename);

            // A header and at least one data row are needed. Only the first data row is read and
            // any further rows are ignored.
            if (file_lines.Length < 2)
                return false;

            // A new object replaces any summary from an earlier call.
            m_TallaDorSummary = new TallaDorSummary();
            m_TallaDorSummary.ResetSummaryInfo();

            // Columns are matched by header name, so column order in the file does not matter.
            // Unknown columns are skipped.
            List<string> headers = file_lines[0].Split(',').ToList<string>();
            // The data row must have at least as many fields as the header, because each header
            // index is used to read a value.
            string[] values = file_lines[1].Split(',');
            // Each recognised column adds one display label and one display value in the same
            // step. The two lists therefore stay parallel and follow the file's column order.
            for (int i = 0; i < headers.Count; i++)
            {
                switch (headers[i])
                {
                    case "scan_id":
                        m_TallaDorSummary.scan_id = values[i];
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary0", "Scan id"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.scan_id.ToString());
                        break;
                    case "from_id":
                        // On a failed parse TryParse stores 0, so a malformed number shows as 0
                        // rather than stopping the read. The double columns use the invariant
                        // culture, while int columns use the current culture.
                        int.TryParse(values[i], out m_TallaDorSummary.from_id);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary1", "From id"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.from_id.ToString());
                        break;
                    case "to_id":
                        int.TryParse(values[i], out m_TallaDorSummary.to_id);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary2", "To id"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.to_id.ToString());
                        break;
                    case "pipe_diameter":
                        int.TryParse(values[i], out m_TallaDorSummary.pipe_diameter);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary3", "Pipe diameter"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.pipe_diameter.ToString());
                        break;
                    case "total_distance_ft":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_distance_ft);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary4", "Total distance ft"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_distance_ft.ToString());
                        break;
                    case "total_distance_mm":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_distance_mm);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary5", "Total distance mm"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_distance_mm.ToString());
                        break;
                    case "pipe_material":
                        m_TallaDorSummary.pipe_material = values[i];
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary6", "Pipe material"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.pipe_material.ToString());
                        break;
                    case "raw_scan_no_data_points":
                        int.TryParse(values[i], out m_TallaDorSummary.raw_scan_no_data_points);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary7", "Raw scan no data points"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.raw_scan_no_data_points.ToString());
                        break;
                    case "no_filtered_data_points":
                        int.TryParse(values[i], out m_TallaDorSummary.no_filtered_data_points);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary8", "No filtered data points"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.no_filtered_data_points.ToString());
                        break;
                    case "no_small_defects":
                        int.TryParse(values[i], out m_TallaDorSummary.no_small_defects);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary9", "No small defects"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.no_small_defects.ToString());
                        break;
                    case "no_medium_defects":
                        int.TryParse(values[i], out m_TallaDorSummary.no_medium_defects);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary10", "No medium defects"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.no_medium_defects.ToString());
                        break;
                    case "no_large_defects":
                        int.TryParse(values[i], out m_TallaDorSummary.no_large_defects);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary11", "No large defects"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.no_large_defects.ToString());
                        break;
                    case "total_minor_lps_flow_defect_area":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_minor_lps_flow_defect_area);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary12", "Total minor lps flow defect area"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_minor_lps_flow_defect_area.ToString());
                        break;
                    case "total_moderate_lps_flow_defect_area":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_moderate_lps_flow_defect_area);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary13", "Total moderate lps flow defect area"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_moderate_lps_flow_defect_area.ToString());
                        break;
                    case "total_severe_lps_flow_defect_area":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_severe_lps_flow_defect_area);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary14", "Total severe lps flow defect area"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_severe_lps_flow_defect_area.ToString());
                        break;
                    case "total_lps_flow_defect_area":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_lps_flow_defect_area);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary15", "Total lps flow defect area"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_lps_flow_defect_area.ToString());
                        break;
                    case "small_defects_total_length":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.small_defects_total_length);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary16", "Small defects total length"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.small_defects_total_length.ToString());
                        break;
                    case "medium_defects_total_length":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.medium_defects_total_length);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary17", "Medium defects total length"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.medium_defects_total_length.ToString());
                        break;
                    case "large_defects_total_length":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.large_defects_total_length);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary18", "Large defects total length"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.large_defects_total_length.ToString());
                        break;
                    case "all_defects_total_length":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.all_defects_total_length);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary19", "All defects total length"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.all_defects_total_length.ToString());
                        break;
                    case "total_small_gpm_flow_defect_area":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_small_gpm_flow_defect_area);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary20", "Total small gpm flow defect area"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_small_gpm_flow_defect_area.ToString());
                        break;
                    case "total_medium_gpm_flow_defect_area":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_medium_gpm_flow_defect_area);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary21", "Total medium gpm flow defect area"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_medium_gpm_flow_defect_area.ToString());
                        break;
                    case "total_large_gpm_flow_defect_area":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_large_gpm_flow_defect_area);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary22", "Total large gpm flow defect area"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_large_gpm_flow_defect_area.ToString());
                        break;
                    case "all_gpm_defects_total_area":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.all_gpm_defects_total_area);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary23", "All gpm defects total area"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.all_gpm_defects_total_area.ToString());
                        break;
                    case "total_small_gpm_flow_defect_area_percent":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_small_gpm_flow_defect_area_percent);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary24", "Total small gpm flow defect area percent"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_small_gpm_flow_defect_area_percent.ToString());
                        break;
                    case "total_medium_gpm_flow_defect_area_percent":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_medium_gpm_flow_defect_area_percent);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary25", "Total medium gpm flow defect area percent"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_medium_gpm_flow_defect_area_percent.ToString());
                        break;
                    case "total_large_gpm_flow_defect_area_percent":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.total_large_gpm_flow_defect_area_percent);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary26", "Total large gpm flow defect area percent"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.total_large_gpm_flow_defect_area_percent.ToString());
                        break;
                    case "small_defects_total_length_percent":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.small_defects_total_length_percent);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary27", "Small defects total length percent"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.small_defects_total_length_percent.ToString());
                        break;
                    case "medium_defects_total_length_percent":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.medium_defects_total_length_percent);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary28", "Medium defects total length percent"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.medium_defects_total_length_percent.ToString());
                        break;
                    case "large_defects_total_length_percent":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.large_defects_total_length_percent);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary29", "Large defects total length percent"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.large_defects_total_length_percent.ToString());
                        break;
                    case "all_defects_total_length_percent":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_TallaDorSummary.all_defects_total_length_percent);
                        m_TallaDorSummary.m_summaryInfoFields.Add(Translation.Txt(CLASS_NAME, "txtSummary30", "All defects total length percent"));
                        m_TallaDorSummary.m_summaryInfoValues.Add(m_TallaDorSummary.all_defects_total_length_percent.ToString());
                        break;
                }
            }

            // Set only after all columns have been processed, so GetESSummary exposes the summary
            // only when parsing reached this point.
            m_existsSummary = true;

            return true;
        }

        public bool ReadTallaDorDefectFile()
        {
            // Builds the defect file name the same way as the summary name, with "_defect" before
            // the extension. For example, "scan.csv" becomes "scan_defect.csv".
            string base_filename = m_fileName.Substring(0, m_fileName.Length - Path.GetExtension(m_fileName).Length);
            string summary_filename = base_filename + "_defect" + Path.GetExtension(m_fileName);

            if (!File.Exists(summary_filename))
                return false;

            string[] file_lines = File.ReadAllLines(summary_filename);

            // Unlike the summary file, a header alone is enough here. It yields a list with only
            // the whole-graph entry.
            if (file_lines.Length < 1)
                return false;

            // A new list replaces any earlier one, so calling this again does not duplicate
            // defects.
            m_listDefectESC = new List<TallaDorDefectEntry>();
            // Entry 0 covers the whole detail range and lets a caller return to the full view. Its
            // bounds already come from converted detail distances, so they are not passed through
            // ConvertUnit again.
            TallaDorDefectEntry def_all = new TallaDorDefectEntry();
            // Uses the detail data, so ReadTallaDorDetailFile must run first. Otherwise both
            // bounds are -1.
            def_all.analysis_defect_start = GetMinDistance();
            def_all.analysis_defect_end = GetMaxDistance();
            def_all.friendly_name = Translation.Txt(CLASS_NAME, "txtWholeGraph", "Show whole graph");
            m_listDefectESC.Add(def_all);

            // As with the detail file, fields are matched to header names, and there is no quote
            // handling.
            List<string> headers = file_lines[0].Split(',').ToList<string>();

            foreach (string str in file_lines.Skip(1))
            {
                InsertNewDefectEntry(headers, str);
            }
            return true;
        }

        /// <summary>
        /// Turns one CSV row into a detail entry. Columns absent from the header keep the entry's
        /// default values.
        /// </summary>
        private void InsertNewDetailEntry(List<string> headers, string line)
        {
            // The row must have at least as many fields as the header has columns.
            string[] values = line.Split(',');
            TallaDorDetailEntry temp_entry = new TallaDorDetailEntry();
            for (int i = 0; i < headers.Count; i++)
            {
                switch (headers[i])
                {
                    case "scan_summary_id":
                        // A failed int parse stores 0, so a bad cell in a row becomes 0 instead of
                        // dropping the row.
                        int.TryParse(values[i], out temp_entry.scan_summary_id);
                        break;
                    case "scan_detail_id":
                        int.TryParse(values[i], out temp_entry.scan_detail_id);
                        break;
                    case "scan_id":
                        temp_entry.scan_id = values[i];
                        break;
                    case "distance":
                        // Only distance is read with the invariant culture, so a decimal point
                        // always parses the same way, whatever the system locale.
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp_entry.distance);
                        break;
                    case "total_current":
                        int.TryParse(values[i], out temp_entry.total_current);
                        break;
                    case "pressure":
                        int.TryParse(values[i], out temp_entry.pressure);
                        break;
                    case "raw_defect_current":
                        int.TryParse(values[i], out temp_entry.raw_defect_current);
                        break;
                    case "fwd_corrected_defect_current":
                        int.TryParse(values[i], out temp_entry.fwd_corrected_defect_current);
                        break;
                    case "bkwd_corrected_defect_current":
                        int.TryParse(values[i], out temp_entry.bkwd_corrected_defect_current);
                        break;
                    case "fwd_filter_trace_value":
                        int.TryParse(values[i], out temp_entry.fwd_filter_trace_value);
                        break;
                    case "bkwd_filter_trace_value":
                        int.TryParse(values[i], out temp_entry.bkwd_filter_trace_value);
                        break;
                    case "final_corrected_defect_current":
                        int.TryParse(values[i], out temp_entry.final_corrected_defect_current);
                        break;
                    case "timestamp":
                        int.TryParse(values[i], out temp_entry.timestamp);
                        break;
                    case "last_updated":
                        // Parsed with the current culture. On failure DateTime.TryParse stores
                        // DateTime.MinValue.
                        DateTime.TryParse(values[i], out temp_entry.last_updated);
                        break;
                    case "company_id":
                        temp_entry.company_id = values[i];
                        break;
                }
            }
            // Only the distance is converted to the target unit. The current columns keep their
            // file values, so the Y axis is not affected by the unit.
            temp_entry.distance = ConvertUnit(temp_entry.distance);
            m_listDetailESC.Add(temp_entry);
        }

        /// <summary>
        /// Builds one defect entry. It expects m_listDefectESC to exist already, which
        /// ReadTallaDorDefectFile ensures.
        /// </summary>
        private void InsertNewDefectEntry(List<string> headers, string line)
        {
            string[] values = line.Split(',');
            TallaDorDefectEntry temp_entry = new TallaDorDefectEntry();
            for (int i = 0; i < headers.Count; i++)
            {
                switch (headers[i])
                {
                    case "scan_id":
                        temp_entry.scan_id = values[i];
                        break;
                    case "analysis_defect_start":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp_entry.analysis_defect_start);
                        break;
                    case "analysis_defect_end":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp_entry.analysis_defect_end);
                        break;
                    case "analysis_defect_length":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp_entry.analysis_defect_length);
                        break;
                    case "analysis_defect_area":
                        double.TryParse(values[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp_entry.analysis_defect_area);
                        break;
                    case "analysis_defect_grade":
                        // Only the first character of the grade cell is kept. An empty cell leaves
                        // the default grade.
                        if (values[i].Length > 0)
                            temp_entry.analysis_defect_grade = values[i][0];
                        break;
                }
            }
            // Converted so defect positions line up with the detail distances on the X axis.
            temp_entry.analysis_defect_start = ConvertUnit(temp_entry.analysis_defect_start);
            temp_entry.analysis_defect_end = ConvertUnit(temp_entry.analysis_defect_end);
            temp_entry.analysis_defect_length = ConvertUnit(temp_entry.analysis_defect_length);
            temp_entry.analysis_defect_area = ConvertUnit(temp_entry.analysis_defect_area);
            // The count is taken before the entry is added, and index 0 is the whole-graph entry.
            // So the first defect row is named number 1, the second number 2, and so on.
            temp_entry.friendly_name = Translation.Txt(CLASS_NAME, "txtDefectName", "Defect #{0} (Grade {1})", m_listDefectESC.Count, temp_entry.analysis_defect_grade);
            m_listDefectESC.Add(temp_entry);
        }

        /// <summary>
        /// Converts one stored value into the target unit. The "m" case scales by 0.001, which
        /// treats stored values as thousandths of a metre. For example, 2500 becomes 2.5.
        /// </summary>
        private double ConvertUnit(double val)
        {
            switch (m_unit)
            {
                case "ft":
                    // The feet conversion is delegated to UCLib.
                    return UCLib.mmToft(val);
                case "m":
                    return val * 0.001;
                default:
                    // Any other unit string, including an unrecognised one, returns the value
                    // unchanged.
                    return val;
            }
        }

        /// <summary>
        /// Creates the graph
        /// </summary>
        public void CreateGraph(ZedGraphControl zgc, double fromDistance, double toDistance, List<TallaDorGraphSelection> selected)
        {
            // Stored for all later calls. From here on the public drawing methods no longer return
            // early.
            m_zgraph = zgc;
            m_paneGraph = zgc.GraphPane;

            // Curves and objects from an earlier call are removed so a rebuild does not stack
            // them. The point lists are reset by ClearLineLists for the same reason.
            m_paneGraph.CurveList.Clear();
            m_paneGraph.GraphObjList.Clear();
            ClearLineLists();
            // Cursor values stay off while the pane is being rebuilt and are turned back on at the
            // end.
            m_zgraph.IsShowCursorValues = false;

            m_paneGraph.Margin.Right = 30;

            // legend
            m_paneGraph.Legend.Gap = 2.5f;
            m_paneGraph.Legend.FontSpec.Size = 8;
            m_paneGraph.Legend.IsVisible = true;
            m_paneGraph.Legend.IsShowLegendSymbols = true;

            m_paneGraph.Title.Text = m_titleGraph;
            m_paneGraph.Title.FontSpec.Size = 14;
            // Shows the unit next to the axis title, for example "Distance [ft]".
            m_paneGraph.XAxis.Title.Text = m_titleAxisX + " [" + m_unit + "]";
            m_paneGraph.YAxis.Title.Text = m_titleAxisY;

            m_paneGraph.XAxis.Title.FontSpec.Size = 10;
            m_paneGraph.YAxis.Title.FontSpec.Size = 10;

            #region Parse lines

            // Only entries whose distance lies in [fromDistance, toDistance] become points. Both
            // bounds are inclusive.
            for (int index = 0; index < m_listDetailESC.Count; index++)
            {
                TallaDorDetailEntry esc_detail = m_listDetailESC[index];
                double distance = esc_detail.distance;

                if (distance < fromDistance)
                    continue;

                // Since the list is sorted by distance, every later entry also lies beyond the
                // range, so the loop can stop here.
                if (distance > toDistance)
                    break;
                // The integer currents are widened to double. Both series get a point at every
                // distance in range, so the two lists stay the same length.
                m_listLinePoints[(int)TallaDorGraphSelection.FinalCorrectedDefectCurrent].Add( distance, (double)esc_detail.final_corrected_defect_current );
                m_listLinePoints[(int)TallaDorGraphSelection.TotalCurrent].Add( distance, (double)esc_detail.total_current );
            }
            // Both curves are built every time, but only the selected ones are added to the pane.
            // AddLine can later show a hidden one without another rebuild.
            for (int i = 0; i < m_listLinePoints.Count; i++)
            {
                m_listLines.Add(new LineItem(m_listNames[i], m_listLinePoints[i], m_listColors[i], SymbolType.None, m_lineWidth));

                // The selection is matched by casting the list index to the enum, so enum values 0
                // and 1 must match the list order.
                if (selected.Contains( (TallaDorGraphSelection)i ))
                {
                    m_paneGraph.CurveList.Add(m_listLines[i]);
                }
            }

            #endregion

            // The threshold objects are created once and added again after the list was cleared
            // above.
            m_paneGraph.GraphObjList.Add(m_smallThresholdLine);
            m_paneGraph.GraphObjList.Add(m_mediumThresholdLine);
            m_paneGraph.GraphObjList.Add(m_largeThresholdLine);
            m_paneGraph.GraphObjList.Add(m_smallThresholdText);
            m_paneGraph.GraphObjList.Add(m_mediumThresholdText);
            m_paneGraph.GraphObjList.Add(m_largeThresholdText);

            #region X-axis

            m_paneGraph.XAxis.MajorGrid.DashOff = 0f;
            m_paneGraph.XAxis.MajorGrid.PenWidth = 0.5f;
            m_paneGraph.XAxis.MajorGrid.Color = Color.LightGray;

            m_paneGraph.XAxis.Scale.FontSpec.Size = 8;
            // Assigning fixed limits turns off automatic scaling for X, so the axis spans all
            // detail data even when fromDistance and toDistance narrow the plotted points. Y stays
            // automatic and is fitted by AxisChange.
            m_paneGraph.XAxis.Scale.Min = GetMinDistance();
            m_paneGraph.XAxis.Scale.Max = GetMaxDistance();

            #endregion

            #region Y-axis

            m_paneGraph.YAxis.MajorGrid.DashOff = 0f;
            m_paneGraph.YAxis.MajorGrid.PenWidth = 0.5f;
            m_paneGraph.YAxis.MajorGrid.Color = Color.LightGray;

            m_paneGraph.YAxis.Scale.FontSpec.Size = 8;

            #endregion

            // Clears any earlier zoom state before the axes are recomputed, so old zoom steps do
            // not return to a previous layout.
            m_zgraph.ZoomOutAll(m_paneGraph);
            m_zgraph.AxisChange();
            m_zgraph.Invalidate();

            // Only horizontal zoom and pan are allowed, so the Y range stays as AxisChange
            // computed it.
            m_zgraph.IsEnableVZoom = false;
            m_zgraph.IsEnableHZoom = true;
            m_zgraph.IsEnableVPan = false;
            m_zgraph.IsEnableHPan = true;
            m_zgraph.IsZoomOnMouseCenter = false;

            // Subscribed on each call. Dispose removes one subscription.
            m_zgraph.ZoomEvent += OnZoom;

            // Runs after AxisChange, because the label offset depends on the computed Y-axis
            // maximum.
            SetThresholdLabelPositions();
            SetGridSize();
            m_zgraph.Refresh();
            // Applies the stored grid choice to the newly configured axes.
            AddRemoveGridLines(m_showGrids);

            // Subscribed near the end so no resize handling happens while the pane is incomplete.
            m_zgraph.Resize += OnResize;
            m_zgraph.IsShowCursorValues = true;
        }

        /// <summary>
        /// Lifts each threshold label above its line by an amount tied to the Y scale, so the gap
        /// stays readable as the range changes.
        /// </summary>
        private void SetThresholdLabelPositions()
        {
            // The maximum is cast to int before dividing, so this is integer division. With a
            // maximum of 1400 the offset is 20 and the labels sit at 120, 420 and 720. A maximum
            // below 70 gives an offset of 0.
            int threshold_offset = (int)m_paneGraph.YAxis.Scale.Max / 70;
            m_smallThresholdText.Location.Y = 100 + threshold_offset;
            m_mediumThresholdText.Location.Y = 400 + threshold_offset;
            m_largeThresholdText.Location.Y = 700 + threshold_offset;
        }

        /// <summary>
        /// The point lists are emptied in place rather than replaced, so the two fixed list slots
        /// remain for the index-based writes in CreateGraph.
        /// </summary>
        private void ClearLineLists()
        {
            m_listLinePoints.ForEach(x => x.Clear());
            m_listLines.Clear();
        }

        /// <summary>
        /// Sets the major tick steps from the current axis spans and then recomputes the axes so
        /// the new steps take effect.
        /// </summary>
        private void SetGridSize()
        {
            if (m_paneGraph == null)
                return;

            // Aims at about 20 steps across X and 14 up Y. CalcStepSize rounds each step to 1, 2,
            // 5 or 10 times a power of ten.
            m_paneGraph.XAxis.Scale.MajorStep = CalcStepSize(m_paneGraph.XAxis.Scale.Max - m_paneGraph.XAxis.Scale.Min, 20);
            m_paneGraph.YAxis.Scale.MajorStep = CalcStepSize(m_paneGraph.YAxis.Scale.Max - m_paneGraph.YAxis.Scale.Min, 14);
            m_zgraph.AxisChange();
        }

        /// <summary>
        /// Rounds range / targetSteps to a 1-2-5 step. For a range of 730 with 20 steps: 730/20 =
        /// 36.5, the magnitude is 10, 36.5/10 + 0.5 truncates to 4, 4 is promoted to 5, and the
        /// step is 50.
        /// </summary>
        double CalcStepSize(double range, double targetSteps)
        {
            // Calculate the initial step size
            double tempStep = range / targetSteps;

            // Get the magnitude of the step size
            double mag = Math.Floor(Math.Log10(tempStep));
            // The power of ten at or below the raw step, for example 10 for 36.5 or 0.1 for 0.42.
            double magPow = Math.Pow(10, mag);

            // Calculate the most significant digit of the step size
            double magMsd = (int)(tempStep / magPow + 0.5);

            // Promote the MSD to either 1, 2, or 5
            if (magMsd > 5.0)
                magMsd = 10.0;
            else if (magMsd > 2.0)
                magMsd = 5.0;
            else if (magMsd > 1.0)
                magMsd = 2.0;

            // The promoted digit times the power of ten. A digit of 10 moves the step up one
            // decade, for example 7 times 1 becomes 10.
            return magMsd * magPow;
        }

        /// <summary>
        /// Shows a curve already built by CreateGraph. The curve should not be on the pane already,
        /// because nothing here prevents adding it twice.
        /// </summary>
        public void AddLine(TallaDorGraphSelection sel)
        {
            if (m_paneGraph == null)
                return;

            int index = (int)sel;
            // The enum value picks the curve from m_listLines, which holds one curve per series
            // after CreateGraph.
            m_paneGraph.CurveList.Add(m_listLines[index]);
            m_zgraph.AxisChange();
            SetThresholdLabelPositions();
            SetGridSize();
            // The new curve can change the Y range, which changes the marker's size and position,
            // so the marker is placed again.
            if (m_lastDistance != -1) SetXAxisPosition(m_lastDistance);
            m_zgraph.Refresh();
        }

        /// <summary>
        /// Hides a curve. The curve object stays in m_listLines and can be shown again with
        /// AddLine.
        /// </summary>
        public void RemoveLine(TallaDorGraphSelection sel)
        {
            if (m_paneGraph == null)
                return;

            int index = (int)sel;
            m_paneGraph.CurveList.Remove(m_listLines[index]);
            // With no curves left the defect box has nothing to frame, so it is removed as well.
            if (m_paneGraph.CurveList.Count == 0)
            {
                HideNavigationBox();
            }
            m_zgraph.AxisChange();
            SetThresholdLabelPositions();
            SetGridSize();
            if (m_lastDistance != -1) SetXAxisPosition(m_lastDistance);
            m_zgraph.Refresh();
        }

        /// <summary>
        /// The width is saved first, so it also applies to curves built by a later CreateGraph.
        /// </summary>
        public void SetLineWidth(float width)
        {
            m_lineWidth = width;
            if (m_paneGraph == null)
                return;

            // Only curves currently on the pane are changed. Every curve there is a LineItem
            // created in CreateGraph, so the cast holds.
            m_paneGraph.CurveList.ForEach(delegate (CurveItem curve)
            {
                ((LineItem)curve).Line.Width = width;
            });
            m_zgraph.Invalidate();
        }

        /// <summary>
        /// The choice is stored first, so it applies when CreateGraph later builds the pane.
        /// </summary>
        public void AddRemoveGridLines(bool showGrids)
        {
            m_showGrids = showGrids;
            if (m_paneGraph == null)
                return;

            if (showGrids)
            {
                m_paneGraph.XAxis.MajorGrid.IsVisible = true;
                m_paneGraph.YAxis.MajorGrid.IsVisible = true;
            }
            else
            {
                m_paneGraph.XAxis.MajorGrid.IsVisible = false;
                m_paneGraph.YAxis.MajorGrid.IsVisible = false;
            }
            m_zgraph.Invalidate();
        }

        /// <summary>
        /// Frames a defect from start to end with a box that reaches from just above maxVal to just
        /// below zero on the Y axis. Nothing is redrawn here; the box appears on the next refresh.
        /// </summary>
        public void ShowDefect(double start, double end, double maxVal)
        {
            if (m_paneGraph == null)
                return;

            // The padding is 1.5 % of the Y span. For a span of 0 to 1000 it is 15.
            double bottom_offset = ((m_paneGraph.YAxis.Scale.Max - m_paneGraph.YAxis.Scale.Min) * 0.015);
            double XMin = start;
            // Y is used as the box's top edge. With maxVal 300 and padding 15 the top is at 315,
            // and it is never below 0.
            double YMin = maxVal + bottom_offset;
            YMin = YMin > 0 ? YMin : 0;
            double width = end - start;
            // A defect with zero or reversed length still gets a thin box 0.01 units wide so it
            // stays visible.
            width = width > 0 ? width : 0.01;
            // The height covers from the top down past zero. In the example above, 330 reaches
            // from 315 down to -15.
            double height = maxVal + 2 * bottom_offset;
            m_navigationBox.Location.X = XMin;
            m_navigationBox.Location.Y = YMin;
            m_navigationBox.Location.Width = width;
            m_navigationBox.Location.Height = height;
            m_navigationBox.IsVisible = true;

            // The box object is reused and added only once, so repeated calls move it instead of
            // stacking copies.
            if (!m_paneGraph.GraphObjList.Contains(m_navigationBox))
                m_paneGraph.GraphObjList.Add(m_navigationBox);
        }

        /// <summary>
        /// Needs a graph already built by CreateGraph, because unlike the other drawing methods it
        /// has no null check. Setting fixed limits here also turns off automatic X scaling.
        /// </summary>
        public void SetXAxisMinMax(double min, double max)
        {
            m_paneGraph.XAxis.Scale.Min = min;
            m_paneGraph.XAxis.Scale.Max = max;

            m_zgraph.AxisChange();
            SetThresholdLabelPositions();
            SetGridSize();
            if (m_lastDistance != -1) SetXAxisPosition(m_lastDistance);
            m_zgraph.Refresh();
        }

        /// <summary>
        /// Visibility is cleared before the null check, so the box stays hidden even if a graph is
        /// built later.
        /// </summary>
        public void HideNavigationBox()
        {
            m_navigationBox.IsVisible = false;

            if (m_paneGraph == null)
                return;

            if (m_paneGraph.GraphObjList.Contains(m_navigationBox))
                m_paneGraph.GraphObjList.Remove(m_navigationBox);
        }

        /// <summary>
        /// Places a small square marker with a vertical line at the given distance. The marker's
        /// size depends on the current scales and chart size, which is why zoom, resize and line
        /// changes call this again.
        /// </summary>
        public void SetXAxisPosition(double distance)
        {
            if (m_paneGraph == null)
                return;

            // Pixel width divided by pixel height of the chart area. It is used below so the
            // marker looks square on screen.
            double widthHeightRatio = (m_paneGraph.Chart.Rect.Width) / (m_paneGraph.Chart.Rect.Height);
            double minDist = GetMinDistance();
            double maxDist = GetMaxDistance();
            // The marker is 2 % of the visible X span wide. For a chart of 800 by 400 pixels with
            // an X span of 100 and a Y span of 1000, the width is 2, and the height is 20 times 2
            // = 40. Both come to 16 pixels on screen.
            double width = (m_paneGraph.XAxis.Scale.Max - m_paneGraph.XAxis.Scale.Min) * 0.02;
            double height = ((m_paneGraph.YAxis.Scale.Max - m_paneGraph.YAxis.Scale.Min) * 0.02) * widthHeightRatio;
            double XMin = distance - width / 2;
            // The top of the square is at the Y-axis maximum, so the marker hangs from the top
            // edge of the chart.
            double YMin = m_paneGraph.YAxis.Scale.Max;
            // Clamps the marker centre to the data range [minDist, maxDist], so a distance outside
            // the data shows at the nearest end.
            XMin = XMin < maxDist - width / 2 ? XMin : maxDist - width / 2;
            XMin = XMin > minDist - width / 2 ? XMin : minDist - width / 2;
            m_setXAxisBox.Location.X = XMin;
            m_setXAxisBox.Location.Y = YMin;
            m_setXAxisBox.Location.Width = width;
            m_setXAxisBox.Location.Height = height;
            m_setXAxisLine.Location.X = XMin + width / 2;
            // The marker and line are shown only while their centre is within the current X scale.
            // After zooming away from it they are hidden.
            if (XMin + width / 2 >= m_paneGraph.XAxis.Scale.Min && XMin + width / 2 <= m_paneGraph.XAxis.Scale.Max)
            {
                m_setXAxisBox.IsVisible = true;
                m_setXAxisLine.IsVisible = true;
            }
            else
            {
                m_setXAxisBox.IsVisible = false;
                m_setXAxisLine.IsVisible = false;
            }
            if (!m_paneGraph.GraphObjList.Contains(m_setXAxisBox))
                m_paneGraph.GraphObjList.Add(m_setXAxisBox);

            if (!m_paneGraph.GraphObjList.Contains(m_setXAxisLine))
                m_paneGraph.GraphObjList.Add(m_setXAxisLine);

            // The unclamped distance is stored, so later re-placement starts from the requested
            // position and not the clamped one.
            m_lastDistance = distance;
            m_zgraph.Refresh();
        }

        /// <summary>
        /// Gets the smallest distance in the graph
        /// </summary>
        public double GetMinDistance()
        {
            // Reads the first entry, which is the smallest distance only because of the sort in
            // ReadTallaDorDetailFile. It returns -1 when no detail data is loaded.
            if (m_listDetailESC.Count > 0)
            {
                return m_listDetailESC[0].distance;
            }
            return -1;
        }

        /// <summary>
        /// Gets the greatest distance in the graph
        /// </summary>
        public double GetMaxDistance()
        {
            // Reads the last entry of the sorted list and returns -1 when it is empty.
            int count = m_listDetailESC.Count;
            if (count > 0)
            {
                return m_listDetailESC[count-1].distance;
            }
            return -1;
        }

        /// <summary>
        /// The maximum possible distance that can be graphed
        /// </summary>
        public double GetMaxXRange()
        {
            // The distance between the first and last sorted entries, in the target unit. For data
            // from 12.5 to 340 the result is 327.5. It returns -1 when the list is empty.
            if (m_listDetailESC.Count > 0)
            {
                return m_listDetailESC[m_listDetailESC.Count - 1].distance - m_listDetailESC[0].distance;
            }
            return -1;
        }

        /// <summary>
        /// Returns the live list, not a copy. It is null until ReadTallaDorDefectFile succeeds, and
        /// entry 0 is always the whole-graph range.
        /// </summary>
        public List<TallaDorDefectEntry> GetDefectsList()
        {
            return m_listDefectESC;
        }

        /// <summary>
        /// Largest final corrected defect current within [fromDistance, toDistance], with both ends
        /// included. Only that series is checked, not the total current.
        /// </summary>
        public int GetMaxYValueAtRange(double fromDistance, double toDistance)
        {
            // Starting at 0 means an empty range, or a range with only negative values, returns 0.
            int maxY = 0;
            for (int index = 0; index < m_listDetailESC.Count; index++)
            {
                TallaDorDetailEntry esc_detail = m_listDetailESC[index];
                double distance = esc_detail.distance;

                if (distance < fromDistance)
                    continue;

                // The sort by distance lets the scan stop at the first entry past the range.
                if (distance > toDistance)
                    break;

                if(esc_detail.final_corrected_defect_current > maxY)
                {
                    maxY = esc_detail.final_corrected_defect_current;
                }
            }

            return maxY;
        }

        /// <summary>
        /// Returns null until ReadTallaDorSummaryFile has succeeded.
        /// </summary>
        public TallaDorSummary GetESSummary()
        {
            // Until a summary has been parsed this returns null, even if a summary object exists
            // from somewhere else.
            return m_existsSummary ? m_TallaDorSummary : null;
        }

        #region Event handling

        /// <summary>
        /// A resize changes the chart's pixel proportions, so the marker size is recomputed to stay
        /// square.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            if (m_lastDistance != -1) SetXAxisPosition(m_lastDistance);
        }

        /// <summary>
        /// Zooming changes the visible X and Y spans that the marker's size and visibility depend
        /// on, so it is placed again.
        /// </summary>
        private void OnZoom(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            if (m_lastDistance != -1) SetXAxisPosition(m_lastDistance);
        }

        #endregion

    }
}
