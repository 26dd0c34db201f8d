using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using ScottPlot;
using ScottPlot.Control;
using ScottPlot.Plottables;
using ScottPlot.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Point = ScottPlot.Pixel;

namespace TORLATIX.ValvaRia.MapAnd3DSharedUI
{
    /// <summary>
    /// Represents a plot control for visualizing inclination profiles, extending the FormsPlot class.
    /// Provides interactive features such as context menu options and mouse events for data inspection.
    /// </summary>
    public class InclinationPlot : FormsPlot
    {
        /// <summary>
        /// Provides logging functionality for the <see cref="InclinationPlot"/> class.
        /// This logger is used to record and retrieve log messages related to the plot's operations.
        /// </summary>
        private static ILogger _logger = Logger.Get<InclinationPlot>(TORLATIX.Core.Logs.VXComponent.TileMap);

        private static readonly string CLASS_NAME = "TORLATIX.ValvaRia.MapAnd3DSharedUI.InclinationPlot";

        private IGisObject _entity;
        private InclinationPlotUpdateState _lastRefreshPlotParams = new InclinationPlotUpdateState();
        private ToolTip _toolTip = new ToolTip();
        private ContextMenuStrip _contextMenu = new ContextMenuStrip();
        private bool _absoluteHeight = true;
        // To be sure we are using the same words as in Language XML
        private string _distanceLabelText;
        private string _heightLabelText;
        private string _groundLevelText;
        private string _depthText;
        private string _invertLevelText;
        private string _pipeDiameterText;
        private bool _aspectRatioInitialized;
        private double _heightOffset;

        /// <summary>
        /// Gets or sets the font size in pixels used for rendering text in the plot.
        /// This property is visible in the designer and defaults to 20.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int FontSizeInPixels { get; set; } = 20;

        /// <summary>
        /// Initializes a new instance of the <see cref="InclinationPlot"/> class,
        /// setting up input bindings, context menu actions, and plot menu integration.
        /// </summary>
        public InclinationPlot()
        {
            #region Event handlers
            var inputs = InputBindings.Standard();
            // Middle-drag pans and left-drag draws a zoom box. Drag zoom is turned off because it
            // would stretch one axis and break the equal scale.
            inputs.DragPanButton = MouseButton.Middle;
            inputs.DragZoomRectangleButton = MouseButton.Left;
            inputs.DragZoomButton = MouseButton.Unknown;

            var actions = PlotActions.Standard();
            actions.ShowContextMenu = (IPlotControl plot, Point pixel) =>
            {
                ShowContextMenu(pixel);
            };
            actions.ZoomRectangleApply = plotControl =>
            {
                // The standard rectangle zoom sets the limits to the dragged box; the step after
                // it widens one axis again so the box does not distort the scale.
                PlotActions.Standard().ZoomRectangleApply(plotControl);
                ForceEqualAxisRange();
                this.Refresh();
            };

            // Replacing Interaction makes these bindings apply instead of the defaults of the base
            // control.
            Interaction = new ScottPlot.Control.Interaction(this) { Inputs = inputs, Actions = actions };
            #endregion

            var menu = new FormsPlotMenu(this);

            // Action to save the image
            Action<IPlotControl> saveImageAction = menu.OpenSaveImageDialog;
            var saveImageMenuItem = new ToolStripMenuItem()
            {
                Text = Translation.Txt(CLASS_NAME, "ContextSaveImage", "Save Image"), // I cannot use SaveImage, because that is already used by the PlotControl
            };
            saveImageMenuItem.Click += (sender, e) =>
            {
                saveImageAction(this);
            };
            _contextMenu.Items.Add(saveImageMenuItem);

            // Action to copy the image
            Action<IPlotControl> copyAction = menu.CopyImageToClipboard;
            var copyMenuItem = new ToolStripMenuItem()
            {
                Text = Translation.Txt(CLASS_NAME, "ContextCopy", "Copy"),
            };
            copyMenuItem.Click += (sender, e) =>
            {
                copyAction(this);
            };
            _contextMenu.Items.Add(copyMenuItem);

            // Action to reset pan and zoom
            var resetPanAndZoomMenuItem = new ToolStripMenuItem()
            {
                Text = Translation.Txt(CLASS_NAME, "ContextResetPanAndZoom", "Reset Pan/Zoom"),
            };
            resetPanAndZoomMenuItem.Click += (sender, e) =>
            {
                // Reset rebuilds the plot from the stored arguments; this is what restores the
                // default limits, since the plot is cleared and auto-scaled again.
                RefreshView(
                    _lastRefreshPlotParams.ReverseOrder,
                    _lastRefreshPlotParams.FirstPointLabel,
                    _lastRefreshPlotParams.LastPointLabel,
                    _lastRefreshPlotParams.FromNode,
                    _lastRefreshPlotParams.ToNode,
                    _lastRefreshPlotParams.FromNodeCoverZ,
                    _lastRefreshPlotParams.ToNodeCoverZ,
                    _lastRefreshPlotParams.PipeDiameter);
            };
            _contextMenu.Items.Add(resetPanAndZoomMenuItem);

            // Action to show point values
            var showPointValuesMenuItem = new ToolStripMenuItem()
            {
                Text = Translation.Txt(CLASS_NAME, "ContextShowPointValues", "Show Point Values"),
                Checked = true,
                CheckOnClick = true
            };
            // Adding and removing the handler on check keeps one subscription at most, as
            // CheckedChanged only fires when the state really changes.
            showPointValuesMenuItem.CheckedChanged += (sender, e) =>
            {
                if (showPointValuesMenuItem.Checked)
                {
                    MouseMove += InclinationPlot_MouseMove;
                }
                else
                {
                    MouseMove -= InclinationPlot_MouseMove;
                }
            };
            _contextMenu.Items.Add(showPointValuesMenuItem);
            // Matches the menu item starting checked; without this line the tooltip would stay off
            // until the item is toggled twice.
            MouseMove += InclinationPlot_MouseMove;

            // Action to show absolute height in the y axis
            var absoluteHeightMenuItem = new ToolStripMenuItem()
            {
                Text = Translation.Txt(CLASS_NAME, "ContextAbsoluteHeight", "Show Absolute Height"),
                Checked = true,
                CheckOnClick = true
            };
            absoluteHeightMenuItem.CheckedChanged += (sender, e) =>
            {
                // The height mode is read in RefreshView, so the view is rebuilt at once with the
                // stored arguments.
                _absoluteHeight = absoluteHeightMenuItem.Checked;
                RefreshView(
                    _lastRefreshPlotParams.ReverseOrder,
                    _lastRefreshPlotParams.FirstPointLabel,
                    _lastRefreshPlotParams.LastPointLabel,
                    _lastRefreshPlotParams.FromNode,
                    _lastRefreshPlotParams.ToNode,
                    _lastRefreshPlotParams.FromNodeCoverZ,
                    _lastRefreshPlotParams.ToNodeCoverZ,
                    _lastRefreshPlotParams.PipeDiameter
                );
            };
            _contextMenu.Items.Add(absoluteHeightMenuItem);

            _distanceLabelText = Translation.Txt(CLASS_NAME, "Distance", "Distance");
            _heightLabelText = Translation.Txt(CLASS_NAME, "Height", "Height");
            _groundLevelText = Translation.Txt(CLASS_NAME, "GroundLevel", "Ground Level:");
            _depthText = Translation.Txt(CLASS_NAME, "Depth", "Depth:");
            _invertLevelText = Translation.Txt(CLASS_NAME, "InvertLevel", "Invert Level:");
            _pipeDiameterText = Translation.Txt(CLASS_NAME, "PipeDiameter", "Pipe Diameter:");

            BackColor = System.Drawing.Color.White;
        }

        #region Context menu
        /// <summary>
        /// Displays the context menu for the plot at the specified pixel position.
        /// </summary>
        /// <param name="p">The pixel position on the plot where the context menu should appear.</param>
        public void ShowContextMenu(Point p)
        {
            _contextMenu.Show(this, new System.Drawing.Point((int)p.X, (int)p.Y));
        }
        #endregion

        #region Mouse move event
        /// <summary>
        /// Handles the MouseMove event for the InclinationPlot control and displays a tooltip
        /// showing the coordinates (X, Z) of the nearest data point under the mouse, if any.
        /// </summary>
        /// <param name="sender">The source of the event, typically the InclinationPlot control.</param>
        /// <param name="e">The event data containing the mouse position and button state.</param>
        private void InclinationPlot_MouseMove(object sender, MouseEventArgs e)
        {
            var (nearestSignal, nearestPoint) = GetSignalXYUnderMouse(this.Plot, e.X, e.Y);

            if (nearestSignal != null)
            {
                // Found the nearest data position.
                // Show value in tooltip.
                _toolTip.Show(
                    _distanceLabelText + ": " + nearestPoint.Coordinates.X.ToString("F3") + ", " +
                    _heightLabelText + ": " + nearestPoint.Coordinates.Y.ToString("F3"),
                    this, e.X, e.Y - 20
                );
            }
            else
            {
                // Not found, hide old tooltip.
                _toolTip.Hide(this);
            }
        }

        /// <summary>
        /// Gets the Scatter plottable and nearest data point under the specified mouse coordinates.
        /// </summary>
        /// <param name="plot">The plot to search for nearby data points.</param>
        /// <param name="x">The mouse X coordinate in pixels.</param>
        /// <param name="y">The mouse Y coordinate in pixels.</param>
        /// <returns>
        /// A tuple containing the Scatter plottable and the nearest DataPoint under the mouse.
        /// If no data point is found within 15px, returns (null, DataPoint.None).
        /// </returns>
        private static (Scatter Signal, DataPoint Point) GetSignalXYUnderMouse(
            Plot plot,
            double x,
            double y
        )
        {
            Pixel pixel = new Pixel(x, y);
            Coordinates coordinates = plot.GetCoordinates(pixel);

            // Plottables are searched from the last added to the first, so lines drawn later win
            // when several are within reach.
            foreach (var signal in plot.GetPlottables<Scatter>().Reverse())
            {
                // The search radius is in screen pixels taken from the last render, so it stays 15
                // pixels at every zoom level.
                DataPoint nearestPoint = signal.Data.GetNearest(
                    coordinates, plot.LastRender, 15 // pixel range
                );

                if (nearestPoint.IsReal)
                {
                    return (signal, nearestPoint);
                }
            }
            // DataPoint.None is returned with a null plottable; callers check the plottable and
            // never read the point then.
            return (null, DataPoint.None);
        }
        #endregion

        #region Plot settings
        /// <summary>
        /// Updates the plot data and refreshes the view for a section between two nodes,
        /// including profile label, pipe diameter, and elevation data.
        /// </summary>
        /// <param name="section">The section entity to display.</param>
        /// <param name="reverseOrder">true if the points should be displayed in reverse order</param>
        /// <param name="fromNode">The starting node of the section.</param>
        /// <param name="toNode">The ending node of the section.</param>
        /// <param name="fromNodeCoverZ">Elevation of the start node.</param>
        /// <param name="toNodeCoverZ">Elevation of the end node.</param>
        /// <param name="pipeDiameter">Diameter of the pipe.</param>
        public void UpdateData(Section section,
            bool reverseOrder,
            Node fromNode, Node toNode,
            double fromNodeCoverZ = 0, double toNodeCoverZ = 0, double pipeDiameter = 0)
        {
            UpdateData(section,
                reverseOrder,
                fromNode.Key, toNode.Key,
                fromNode, toNode,
                fromNodeCoverZ, toNodeCoverZ, pipeDiameter);
        }

        /// <summary>
        /// Updates the plot data and refreshes the view for a given entity, including profile labels and elevation data.
        /// </summary>
        /// <param name="entity">The entity to display in the plot.</param>
        /// <param name="reverseOrder">true if the points should be displayed in reverse order</param>
        /// <param name="firstPointLabel">Label for the first point.</param>
        /// <param name="lastPointLabel">Label for the last point.</param>
        /// <param name="fromNode">The starting node.</param>
        /// <param name="toNode">The ending node.</param>
        /// <param name="fromNodeCoverZ">Elevation of the start node.</param>
        /// <param name="toNodeCoverZ">Elevation of the end node.</param>
        /// <param name="pipeDiameter">Diameter of the pipe.</param>
        public void UpdateData(IGisObject entity = null,
            bool reverseOrder = false,
            string firstPointLabel = null, string lastPointLabel = null,
            // Needed for adjustment
            Node fromNode = null, Node toNode = null,
            double fromNodeCoverZ = 0, double toNodeCoverZ = 0, double pipeDiameter = 0)
        {
            // The entity and arguments are stored before drawing, so reset, the height toggle and
            // resize can redraw the same section later.
            _entity = entity;

            // Before any UpdateData call the stored values are default, so a resize or menu redraw
            // draws with a null entity and clears the plot.
            _lastRefreshPlotParams.FirstPointLabel = firstPointLabel;
            _lastRefreshPlotParams.LastPointLabel = lastPointLabel;
            _lastRefreshPlotParams.ReverseOrder = reverseOrder;
            _lastRefreshPlotParams.FromNode = fromNode;
            _lastRefreshPlotParams.ToNode = toNode;
            _lastRefreshPlotParams.FromNodeCoverZ = fromNodeCoverZ;
            _lastRefreshPlotParams.ToNodeCoverZ = toNodeCoverZ;
            _lastRefreshPlotParams.PipeDiameter = pipeDiameter;

            RefreshView(reverseOrder,
                firstPointLabel, lastPointLabel,
                fromNode, toNode,
                fromNodeCoverZ, toNodeCoverZ, pipeDiameter);
        }

        /// <summary>
        /// Refreshes the plot view with updated data and settings, including node depths, invert levels, and pipe profile visualization.
        /// </summary>
        /// <param name="reverseOrder">Indicates whether the point order should be reversed when rendering the profile.</param>
        /// <param name="firstPointLabel">Label for the first point.</param>
        /// <param name="lastPointLabel">Label for the last point.</param>
        /// <param name="fromNode">The starting node of the pipe.</param>
        /// <param name="toNode">The ending node of the pipe.</param>
        /// <param name="fromNodeCoverZ">Elevation of the start node.</param>
        /// <param name="toNodeCoverZ">Elevation of the end node.</param>
        /// <param name="pipeDiameter">Diameter of the pipe.</param>
        private void RefreshView(
            bool reverseOrder = false,
            string firstPointLabel = null, string lastPointLabel = null,
            // Needed for adjustment
            Node fromNode = null, Node toNode = null,
            double fromNodeCoverZ = 0, double toNodeCoverZ = 0, double pipeDiameter = 0)
        {
            string unit = TORLATIX.ValvaRia.SDK.GIS.Tools.UnitConverter.TemplateUnit;

            base.Plot.Clear();
            base.Plot.Title(Translation.Txt(CLASS_NAME, "Title", "2D Profile"), FontSizeInPixels);
            base.Plot.XLabel($"{_distanceLabelText} ({unit})", FontSizeInPixels);
            base.Plot.YLabel($"{_heightLabelText} ({unit})", FontSizeInPixels);

            List<Point3D> points = null;
            // Only Section and SectionInspection give points; any other entity, or null, leaves
            // the list null and clears the plot.
            if (_entity is Section section)
            {
                points = section?.Shape?.Points?.ToList() ?? new List<Point3D>();
            }
            else if (_entity is SectionInspection sectionInspection)
            {
                points = sectionInspection?.Shape?.Points?.ToList() ?? new List<Point3D>();
            }

            // Validate points
            if (points == null || points.Count == 0)
            {
                // Title and labels set above are removed again, so an empty entity shows a blank
                // plot.
                base.Plot.Clear();
                return;
            }

            // Adjust profile if needed
            if (reverseOrder)
            {
                // Reversing comes before the relative shift and the densifying, so the distance
                // axis always starts at the first point after the reversal.
                points.Reverse();
            }

            _heightOffset = 0;
            if (!_absoluteHeight)
            {
                // Relative mode shifts every point down by the lowest Z, so the lowest profile
                // point sits at height 0. Example: Z values 102.4 and 101.9 become 0.5 and 0.
                double minZ = points.Min(point => point.Z);
                _heightOffset = minZ;
                points = points.Select(point => new Point3D(
                    point.X,
                    point.Y,
                    point.Z - minZ
                )).ToList();
            }

            // Further detail is needed to draw the real Z profile
            points = MakeLineDense(points, 100);

            // Adjust vertical axis to allow for the existence of manholes only on one side of the pipe profile
            var zArray = points?.Select(point => point.Z);
            // Range of heights after densifying; the vertical axis limits below are padded by 10%
            // of it on each side.
            var zDiff = zArray.Max() - zArray.Min();

            // A nearly flat profile would give an axis range so small that the node lines and
            // labels could not be seen. Example: max Z 30 gives Max(2, 3) = 3, so the axis spans
            // about 0.6 below and above the data.
            if (zDiff < 0.5)
            {
                // Adjust vertical axis to allow a minimum height of 2m or 10% of the pipe height with manholes
                zDiff = Math.Max(2, zArray.Max() * 0.1);
            }

            ((IAxis)Plot.Axes.Left).Max = zArray.Max() + zDiff * 0.1;
            ((IAxis)Plot.Axes.Left).Min = zArray.Min() - zDiff * 0.1;

            // Change the font size
            ((IAxis)Plot.Axes.Left).TickLabelStyle.FontSize = FontSizeInPixels;
            ((IAxis)Plot.Axes.Bottom).TickLabelStyle.FontSize = FontSizeInPixels;

            // Transform the profile between 1D and 2D in a profile in 2D
            var accumulatorLength = 0.0;
            // Starts from the first point so the first step adds 0 and the first distance is
            // exactly 0.
            var previousPoint = Point3DXY(points[0]);
            var newPoints = new List<Point3D>();
            foreach (var point in points)
            {
                var currentPoint = Point3DXY(point);
                // Only the horizontal (X, Y) distance is summed, so the distance axis is the plan
                // length and not the slope length.
                accumulatorLength += (previousPoint - currentPoint).Length;
                // From here X is the distance along the pipe and Y is the height; Z is unused.
                // Drawing methods below read point.Y as height.
                newPoints.Add(new Point3D(accumulatorLength, point.Z, 0));
                previousPoint = currentPoint;
            }

            // Draw the first node, the line and the last node with Z coordinates
            DrawRealZProfile(newPoints, unit, fromNode, toNode, fromNodeCoverZ, toNodeCoverZ, pipeDiameter, firstPointLabel, lastPointLabel);

            // Draw the measurement line and the key label
            DrawMeasurementLine(newPoints);

            // Adjust the axis scaling
            base.Plot.Axes.AutoScale(false, false);
            ForceEqualAxisRange();
            this.Refresh();
            // Refresh redraws now, and Invalidate also queues a repaint for the window.
            this.Invalidate();
        }

        /// <summary>
        /// Ensures that the horizontal and vertical axis ranges of the plot are equal,
        /// and adjusts limits to maintain the current aspect ratio of the control.
        /// Prevents automatic AutoScale from changing the axis proportions after user interactions (e.g., zoom, pan, click, context menu).
        /// </summary>
        private void ForceEqualAxisRange()
        {
            // Get the current axis limits
            double minX = Plot.Axes.Bottom.Min;
            double maxX = Plot.Axes.Bottom.Max;
            double minY = Plot.Axes.Left.Min;
            double maxY = Plot.Axes.Left.Max;

            // Midpoints
            var centerX = (minX + maxX) / 2.0;
            var centerY = (minY + maxY) / 2.0;

            // Current ranges
            var rangeX = maxX - minX;
            var rangeY = maxY - minY;

            // Current aspect ratio of the control
            var viewportAspect = (double)this.Width / this.Height;

            // We want to make sure:
            //   rangeY / rangeX ≈ viewportAspect    (1:1 aspect on screen)
            if (rangeX / rangeY > viewportAspect)
            {
                // The horizontal range is relatively larger than ideal => increase Y (height)
                double newRangeY = (rangeX / viewportAspect);
                double newMinY = centerY - newRangeY / 2.0;
                double newMaxY = centerY + newRangeY / 2.0;
                Plot.Axes.SetLimits(minX, maxX, newMinY, newMaxY);
            }
            else
            {
                // The vertical range is relatively larger than ideal => increase X (width)
                double newRangeX = (rangeY * viewportAspect);
                double newMinX = centerX - newRangeX / 2.0;
                double newMaxX = centerX + newRangeX / 2.0;
                Plot.Axes.SetLimits(newMinX, newMaxX, minY, maxY);
            }
        }

        /// <summary>
        /// Calculates and returns the invert level for the specified node.
        /// </summary>
        /// <param name="node">The node for which the invert level is calculated. Must not be null.</param>
        /// <param name="section">The section containing the depth information. Must not be null.</param>
        /// <param name="nodeCoverLevelZ">Calculated Z coordinate of the node cover.</param>
        /// <param name="isFromNode">Indicates if the node is the starting node of the section.</param>
        /// <returns>The invert level of the node as a nullable double. Returns null if the depth is not available.</returns>
        internal double? GetNodeInvert(Node node, Section section, double nodeCoverLevelZ, bool isFromNode)
        {
            if (node == null)
            {
                _logger.Info("GetNodeInvert: 'node' parameter is null. Returning null as invert value.");
                return null;
            }
            if (section == null)
            {
                _logger.Info("GetNodeInvert: 'section' parameter is null. Returning null as invert value.");
                return null;
            }

            // The cover Z of the node wins over the supplied value, which only fills in when the
            // node has no cover.
            var nodeZ = !node.Cover.HasValue ? nodeCoverLevelZ : node.Cover.Value.Z;
            // A CON node that is not a connector uses its own level as the invert; other nodes
            // subtract a depth from the section.
            if (!IsConTypeAndNotConnector(node))
            {
                // The depth of the section end that the node is at is used.
                double? nodeDepth = (double?)(isFromNode ? section.FromNodeDepth : section.ToNodeDepth);

                // Returning null lets GetNodeProfileParams fall back to ground minus computed
                // depth.
                return nodeDepth == null ? (double?)null : nodeZ - (double)nodeDepth;
            }
            return nodeZ;
        }

        /// <summary>
        /// Calculates the width of the horizontal lines for the start and end nodes.
        /// </summary>
        internal Tuple<decimal, decimal> GetNodesHorizontalLineWidth(Node fromNode, Node toNode, Section section, decimal distance)
        {
            // Default width is 10% of the drawn line length. Example: a 40 long profile gives a 4
            // wide marker at each end.
            var fromWidth = distance * 0.1M;
            var toWidth = distance * 0.1M;

            if (fromNode == null)
            {
                _logger.Info("GetNodesHorizontalLineWidth: 'fromNode' parameter is null. Using default width.");
            }
            if (toNode == null)
            {
                _logger.Info("GetNodesHorizontalLineWidth: 'toNode' parameter is null. Using default width.");
            }
            if (section == null)
            {
                _logger.Info("GetNodesHorizontalLineWidth: 'section' parameter is null. Using default width.");
                return new Tuple<decimal, decimal>(fromWidth, toWidth);
            }

            if (fromNode != null && fromNode.Type == "NOD")
            {
                if (section.FromOffset.HasValue && section.FromOffset != 0)
                {
                    // The offset is doubled because the marker line is centred on the pipe end.
                    // Example: offset 0.6 gives width 1.2.
                    fromWidth = section.FromOffset.Value * 2;
                }
                else if (fromNode.SizeWidthTemplateUnit != 0)
                {
                    fromWidth = (decimal)fromNode.SizeWidthTemplateUnit;
                }
            }

            if (toNode != null && toNode.Type == "NOD")
            {
                if (section.ToOffset.HasValue && section.ToOffset != 0)
                {
                    toWidth = section.ToOffset.Value * 2;
                }
                else if (toNode.SizeWidthTemplateUnit != 0)
                {
                    toWidth = (decimal)toNode.SizeWidthTemplateUnit;
                }
            }
            return new Tuple<decimal, decimal>(fromWidth, toWidth);
        }

        /// <summary>
        /// Calculates the depth at a specific point based on node cover and depths.
        /// </summary>
        internal double GetNodeDepth(Section section, Node node, double pointZ, double nodeCoverZ, bool isFromNode)
        {
            if (section == null)
            {
                _logger.Info("GetNodeDepth: 'section' parameter is null. Returning default depth of 0.");
                return 0;
            }

            // The highest Z of the node shape is taken as the cover level; the supplied cover Z is
            // only used when the node has no shape points.
            var cover = node?.Shape?.Points != null && node.Shape.Points.Any() ? node.Shape.Points.Max(s => s.Z) : nodeCoverZ;
            // A section depth, when set, wins over cover minus the pipe point height, for the to
            // and from end each.
            var depth = !isFromNode ? (double?)section?.ToNodeDepth ?? cover - pointZ : (double?)section.FromNodeDepth ?? cover - pointZ;

            // Special cases
            // 1. If the node is a CON and not a connector, the depth is 0.
            if(IsConTypeAndNotConnector(node))
            {
                depth = 0;
            }
            if (IsConTypeAndConnector(node))
            {
                // A connector CON gets depth 1 here, after the CON check above, so the two cases
                // never overlap.
                depth = 1;
            }
            
            // 2. Final adjustments
            if (depth == 0)
            {
                // node.Type is read here, so a null node with a zero depth reaches this call with
                // a null node.
                depth = TORLATIX.ValvaRia.SDK.GIS.Tools.GetPipeEndDepth(depth, node.Type) ?? 0;
            }
            return (double)depth;
        }

        /// <summary>
        /// Draws the real Z profile of a pipe section between two nodes, including labels for invert, ground, and depth levels.
        /// </summary>
        /// <param name="line">List of 3D points representing the pipe path.</param>
        /// <param name="unit">Measurement unit for elevation and distance labels.</param>
        /// <param name="fromNode">The starting node of the section (may be null).</param>
        /// <param name="toNode">The ending node of the section (may be null).</param>
        /// <param name="fromNodeCoverZ">Elevation of the start node.</param>
        /// <param name="toNodeCoverZ">Elevation of the end node.</param>
        /// <param name="pipeDiameter">Diameter of the pipe.</param>
        /// <param name="firstPointLabel">Label for the first point.</param>
        /// <param name="lastPointLabel">Label for the last point.</param>
        private void DrawRealZProfile(List<Point3D> line, string unit,
            Node fromNode, Node toNode,
            double fromNodeCoverZ = 0, double toNodeCoverZ = 0, double pipeDiameter = 0,
            string firstPointLabel = null, string lastPointLabel = null)
        {
            // Profile lines need a Section; a SectionInspection only gets the measurement line.
            if (!(_entity is Section section))
            {
                _logger.Info("DrawRealZProfile: Entity is not a Section. Skipping profile drawing.");
                return;
            }

            if (line == null || !line.Any())
            {
                _logger.Error("DrawRealZProfile: 'line' is null or empty. Profile drawing aborted.");
                return;
            }

            if (fromNode == null)
            {
                _logger.Warning("DrawRealZProfile: 'fromNode' is null. Drawing simplified profile.");
            }
            if (toNode == null)
            {
                _logger.Warning("DrawRealZProfile: 'toNode' is null. Drawing simplified profile.");
            }

            if (fromNode == null && toNode == null)
            {
                _logger.Info("DrawRealZProfile: Both nodes are null. Only measurement line will be drawn.");
                return;
            }

            double middleY = 0;
            double profileLabelY = 0;

            // Draw point height
            var startPoint = line.First();
            var startX = startPoint.X;
            var startY = startPoint.Y;
            var endPoint = line.Last();
            var endX = endPoint.X;
            var endY = endPoint.Y;
            var lineLength = endX - startX;

            // Get node parameters
            double fromNodeGroundZ, fromNodeInvertZ, fromDepth;
            if (fromNode == null)
            {
                fromNodeGroundZ = 0;
                fromNodeInvertZ = 0;
                fromDepth = 0;
            }
            else
            {
                (fromNodeGroundZ, fromNodeInvertZ, fromDepth) = GetNodeProfileParams(fromNode, section, fromNodeCoverZ, startY, true);
            }

            double toNodeGroundZ, toNodeInvertZ, toDepth;
            if (toNode == null)
            {
                toNodeGroundZ = 0;
                toNodeInvertZ = 0;
                toDepth = 0;
            }
            else
            {
                (toNodeGroundZ, toNodeInvertZ, toDepth) = GetNodeProfileParams(toNode, section, toNodeCoverZ, endY, false);
            }

            // An explicit diameter above 0 wins over the section size.
            double pipeRadiusYAxis = pipeDiameter > 0 ? pipeDiameter / 2 : section.Size1TemplateUnit / 2; // Radius in Y axis

            double startCircleCenterX = startX;
            // The connector circle sits on top of the pipe end, so its lowest point touches the
            // profile height.
            double startCircleCenterY = startY + pipeRadiusYAxis;
            double endCircleCenterX = endX;
            double endCircleCenterY = endY + pipeRadiusYAxis;

            var nodesHorizontalLineWidth = GetNodesHorizontalLineWidth(fromNode, toNode, section, (decimal)lineLength);

            if (fromNode != null)
            {
                var profileLabel = IsConTypeAndNotConnector(fromNode) ?
                    GetInvertLevelLabel(_invertLevelText, fromNodeInvertZ, unit) :
                    GetNodeProfileLabel(_groundLevelText, fromNodeGroundZ, _depthText, fromDepth, _invertLevelText, fromNodeInvertZ, unit, firstPointLabel);

                // The second test excludes non-connector CON nodes, so for the from node only NOD
                // types get this short line; the to node below does the same.
                if (IsNodeTypeOrConTypeAndNotConnector(fromNode) && !IsConTypeAndNotConnector(fromNode))
                {
                    // From node horizontal line with no height
                    DrawHorizontalLine(startX, startY, nodesHorizontalLineWidth.Item1, 3, Colors.Red);
                }
                else if (IsConTypeAndConnector(fromNode))
                {
                    // Starting circle for connector
                    DrawCircle(startCircleCenterX, startCircleCenterY, pipeRadiusYAxis, 3);

                    // Pipe diameter label
                    profileLabel += $"{_pipeDiameterText} {pipeRadiusYAxis * 2}{unit}";
                }

                if (IsNodeTypeOrConTypeWithShape(fromNode))
                {
                    // For a connector the vertical line starts at the top of the circle, one full
                    // radius above its centre.
                    middleY = IsConTypeAndConnector(fromNode) ?
                        // Note: If an inspection were done, the middle Y would correspond to the pipe level. Here, being unknown, the approximation is made to the center of the pipe
                        startCircleCenterY + pipeRadiusYAxis :
                        startY;

                    // For a connector the line runs up to ground plus depth; for other nodes up to
                    // ground level.
                    profileLabelY = IsConTypeAndConnector(fromNode) ? fromNodeGroundZ + fromDepth : fromNodeGroundZ;

                    // Draw = the from node profile (vertical and horizontal lines in the 0)
                    if (!IsConTypeAndNotConnector(fromNode))
                    {
                        DrawVerticalLine(startX, middleY, profileLabelY, 3, Colors.Red);
                        DrawHorizontalLine(startX, profileLabelY, nodesHorizontalLineWidth.Item1, 3, Colors.Red);
                    }

                    // The label goes at distance 0, not startX; the two are the same, because the
                    // distance accumulation starts at 0.
                    DrawText(profileLabel, new Coordinates(0, startY), ScottPlot.Alignment.UpperLeft);

                    if (!string.IsNullOrEmpty(firstPointLabel))
                    {
                        // Name of section 1st labels
                        DrawText(firstPointLabel, new Coordinates(startX, profileLabelY), ScottPlot.Alignment.LowerCenter, bold: true);
                    }
                }
            }

            if (toNode != null)
            {
                var profileLabel = IsConTypeAndNotConnector(toNode) ?
                    GetInvertLevelLabel(_invertLevelText, toNodeInvertZ, unit) :
                    GetNodeProfileLabel(_groundLevelText, toNodeGroundZ, _depthText, toDepth, _invertLevelText, toNodeInvertZ, unit, lastPointLabel);

                if (IsNodeTypeOrConTypeAndNotConnector(toNode) && !IsConTypeAndNotConnector(toNode))
                {
                    // To node horizontal line with no height
                    DrawHorizontalLine(endX, endY, nodesHorizontalLineWidth.Item2, 3, Colors.Red);
                }
                else if (IsConTypeAndConnector(toNode))
                {
                    // Ending circle for connector
                    DrawCircle(endCircleCenterX, endCircleCenterY, pipeRadiusYAxis, 3);
                    // Pipe diameter label
                    profileLabel += $"{_pipeDiameterText} {pipeRadiusYAxis * 2}{unit}";
                }

                if (IsNodeTypeOrConTypeWithShape(toNode))
                {
                    middleY = IsConTypeAndConnector(toNode) ?
                        endCircleCenterY + pipeRadiusYAxis :
                        endY;

                    profileLabelY = IsConTypeAndConnector(toNode) ? toNodeGroundZ + toDepth : toNodeGroundZ;

                    // Draw = the to node profile (vertical and horizontal lines in the 0)
                    if (!IsConTypeAndNotConnector(toNode))
                    {
                        DrawVerticalLine(endX, middleY, profileLabelY, 3, Colors.Red);
                        DrawHorizontalLine(endX, profileLabelY, nodesHorizontalLineWidth.Item2, 3, Colors.Red);
                    }
                    DrawText(profileLabel, new Coordinates(line.Last().X, endY), ScottPlot.Alignment.UpperRight);

                    if (!string.IsNullOrEmpty(lastPointLabel))
                    {
                        // Name of section last labels
                        DrawText(lastPointLabel, new Coordinates(endX, profileLabelY), ScottPlot.Alignment.LowerCenter, bold: true);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the measurement line for the pipe section and labels it with the section key.
        /// </summary>
        /// <param name="line">List of 3D points representing the pipe path.</param>
        private void DrawMeasurementLine(List<Point3D> line)
        {
            Plot.Add.ScatterLine(line.Select(x => new Coordinates(x.X, x.Y)).ToArray(), Colors.DarkCyan);

            // Draw section Key label in the middle
            var middle = (line.First().X + line.Last().X) / 2;
            var profileLabelY = (line.First().Y + line.Last().Y) / 2;
            // The key label sits halfway between the end points on both axes, not on the line
            // itself at that distance.
            DrawText(_entity is Section ? ((Section)_entity).Key : "", new Coordinates(middle, profileLabelY), ScottPlot.Alignment.LowerCenter, bold: true);
        }

        /// <summary>
        /// Retrieves profile parameters for a node, including ground level, invert level, and depth.
        /// </summary>
        /// <param name="node">The node for which to retrieve profile parameters. Must not be null.</param>
        /// <param name="section">The section containing the node, used for depth calculations. Must not be null.</param>
        /// <param name="nodeCoverZ">Z coordinate of the node cover.</param>
        /// <param name="pointZ">Z coordinate of the point to calculate depth.</param>
        /// <param name="isFromNode">Indicates if the node is the starting node of the section.</param>
        /// <returns>A tuple containing the node's ground level, invert level, and depth.</returns>
        internal (double, double, double) GetNodeProfileParams(Node node, Section section, double nodeCoverZ, double pointZ, bool isFromNode)
        {
            if (node == null)
            {
                _logger.Info("GetNodeProfileParams: 'node' parameter is null. Returning default values.");
                return (0, 0, 0);
            }
            if (section == null)
            {
                _logger.Info("GetNodeProfileParams: 'section' parameter is null. Returning default values.");
                return (0, 0, 0);
            }

            var nodeGroundZ = (node?.Cover == null ? nodeCoverZ : node.Cover.Value.Z) - _heightOffset;
            var fromDepth = GetNodeDepth(section, node, pointZ + _heightOffset, nodeCoverZ, isFromNode);
            // When no invert comes back, it is ground level minus the computed depth. Example:
            // ground 105.2 and depth 2.4 give 102.8.
            var nodeInvertZ = GetNodeInvert(node, section, nodeCoverZ, isFromNode) - _heightOffset ?? (nodeGroundZ - fromDepth);

            return (nodeGroundZ, nodeInvertZ, fromDepth);
        }

        /// <summary>
        /// Draws a horizontal line centered at the specified coordinates with the given width, line width, and color.
        /// </summary>
        /// <param name="centerX">The X coordinate of the center of the line.</param>
        /// <param name="centerY">The Y coordinate of the center of the line.</param>
        /// <param name="width">The total width of the line to be drawn.</param>
        /// <param name="lineWidth">The thickness of the line.</param>
        /// <param name="color">The color of the line.</param>
        private void DrawHorizontalLine(double centerX, double centerY, decimal width, int lineWidth, ScottPlot.Color color)
        {
            var ScatterLine = Plot.Add.ScatterLine(
                new Coordinates[] { new Coordinates(centerX - (double)width / 2, centerY), new Coordinates(centerX + (double)width / 2, centerY) }
            );
            ScatterLine.LineWidth = lineWidth;
            ScatterLine.LineStyle.Color = color;
        }

        /// <summary>
        /// Draws a vertical line at the specified X coordinate, from startY to endY with the given width, line width, and color.
        /// </summary>
        /// <param name="centerX">The X coordinate of the center of the line.</param>
        /// <param name="startY">The starting Y coordinate of the line.</param>
        /// <param name="endY">The ending Y coordinate of the line.</param>
        /// <param name="lineWidth">The thickness of the line.</param>
        /// <param name="color">The color of the line.</param>
        private void DrawVerticalLine(double centerX, double startY, double endY, int lineWidth, ScottPlot.Color color)
        {
            var ScatterLine = Plot.Add.ScatterLine(
            new Coordinates[] { new Coordinates(centerX, startY), new Coordinates(centerX, endY) }
            );
            ScatterLine.LineWidth = lineWidth;
            ScatterLine.LineStyle.Color = color;
        }

        /// <summary>
        /// Draws text at the specified position with the given alignment and an option to set bold.
        /// </summary>
        /// <param name="text">The text to display.</param>
        /// <param name="position">The position for the text.</param>
        /// <param name="alignment">Text alignment.</param>
        /// <param name="bold">Whether to display the text in bold.</param>
        private void DrawText(string text, Coordinates position, ScottPlot.Alignment alignment, bool bold = false)
        {
            var Textitem = Plot.Add.Text(text, position);
            Textitem.LabelStyle.FontSize = FontSizeInPixels;
            Textitem.LabelAlignment = alignment;
            Textitem.LabelStyle.Bold = bold;
        }

        /// <summary>
        /// Draws a circle at the specified center coordinates with the given radius and line width.
        /// </summary>
        /// <param name="centerX">The X coordinate of the circle center.</param>
        /// <param name="centerY">The Y coordinate of the circle center.</param>
        /// <param name="radius">The radius of the circle.</param>
        /// <param name="lineWidth">The line width.</param>
        private void DrawCircle(double centerX, double centerY, double radius, int lineWidth)
        {
            var circle = Plot.Add.Circle(centerX, centerY, radius);
            circle.LineColor = Colors.Red;
            circle.FillColor = Colors.Transparent;
            circle.LineWidth = lineWidth;
        }

        /// <summary>
        /// Constructs a formatted profile label for a node, including ground level, depth, and invert level.
        /// </summary>
        /// <param name="groundLevelText">The label for the ground level.</param>
        /// <param name="groundLevelEnd">The ground level value.</param>
        /// <param name="depthText">The label for the depth.</param>
        /// <param name="depthLevelEnd">The depth value.</param>
        /// <param name="invertLevelText">The label for the invert level.</param>
        /// <param name="invertLevelEnd">The invert level value.</param>
        /// <param name="unit">The measurement unit.</param>
        /// <param name="pointLabel">Optional point label.</param>
        /// <returns>A formatted string containing the profile information.</returns>
        private string GetNodeProfileLabel(string groundLevelText, double groundLevelEnd, string depthText, double depthLevelEnd, string invertLevelText, double invertLevelEnd, string unit, string pointLabel)
        {
            // Each value is rounded to 2 decimals, and every line ends with a newline so a
            // diameter line can be appended.
            var label = $"{groundLevelText} {Math.Round(groundLevelEnd, 2)}{unit}\n" +
            $"{depthText} {Math.Round(depthLevelEnd, 2)}{unit}\n" +
            $"{invertLevelText} {Math.Round(invertLevelEnd, 2)}{unit}\n";
            return label;
        }

        /// <summary>
        /// Constructs a formatted profile label containing the invert level value for a node.
        /// </summary>
        /// <param name="invertLevelText">The label for the invert level.</param>
        /// <param name="invertLevelEnd">The invert level value.</param>
        /// <param name="unit">The measurement unit.</param>
        /// <returns>A formatted string containing the invert level profile information.</returns>
        private string GetInvertLevelLabel(string invertLevelText, double invertLevelEnd, string unit)
        {
            var label = $"{invertLevelText} {Math.Round(invertLevelEnd, 2)}{unit}\n";
            return label;
        }

        /// <summary>
        /// Determines whether the specified node is of type "NOD" or a "CON" node with a shape.
        /// </summary>
        /// <param name="node">The node to check.</param>
        /// <returns>True if the node is of type "NOD" or a "CON" node with a shape; otherwise, false.</returns>
        internal bool IsNodeTypeOrConTypeWithShape(Node node)
        {
            if (node == null)
            {
                _logger.Info("IsNodeTypeOrConTypeWithShape: 'node' parameter is null. Returning false.");
                return false;
            }

            return node.Type == "NOD" || (node.Type == "CON" && node.Shape != null);
        }

        /// <summary>
        /// Determines whether the specified node is of type "CON" (Connection) and it is a connector.
        /// </summary>
        /// <param name="node">The node to evaluate.</param>
        /// <returns>True if the node is type "CON" and is a connector; otherwise, false.</returns>
        internal bool IsConTypeAndConnector(Node node)
        {
            if (node == null)
            {
                _logger.Info("IsConTypeAndConnector: 'node' parameter is null. Returning false.");
                return false;
            }

            return node.Type == "CON" && node.IsConnector;
        }

        /// <summary>
        /// Determines whether the specified node is of type "NOD" or a "CON" node that is not a connector.
        /// </summary>
        /// <param name="node">The node to evaluate.</param>
        /// <returns>True if the node is of type "NOD" or a "CON" node that is not a connector; otherwise, false.</returns>
        internal bool IsNodeTypeOrConTypeAndNotConnector(Node node)
        {
            if (node == null)
            {
                _logger.Info("IsNodeTypeOrConTypeAndNotConnector: 'node' parameter is null. Returning false.");
                return false;
            }

            return node.Type == "NOD" || (node.Type == "CON" && !node.IsConnector);
        }

        /// <summary>
        /// Determines whether the specified node is of type "CON" (Connection) and not a connector.
        /// </summary>
        /// <param name="node">The node to evaluate.</param>
        /// <returns>True if the node is type "CON" and not a connector; otherwise, false.</returns>
        internal bool IsConTypeAndNotConnector(Node node)
        {
            if (node == null)
            {
                _logger.Info("IsConTypeAndNotConnector: 'node' parameter is null. Returning false.");
                return false;
            }

            return node.Type == "CON" && !node.IsConnector;
        }

        /// <summary>
        /// Returns a new Point3D with the X and Y coordinates of the input point and Z set to zero.
        /// </summary>
        /// <param name="p">The original Point3D.</param>
        /// <returns>A Point3D with the same X and Y, and Z = 0.</returns>
        private Point3D Point3DXY(Point3D p)
        {
            return new Point3D(p.X, p.Y, 0);
        }
        #endregion

        /// <summary>
        /// Interpolates a "dense" set of points along a polyline. 
        /// If 'howManyPointsPerShape' is not positive, returns a copy of the points.
        /// </summary>
        /// <param name="points">
        /// Original list of points.
        /// </param>
        /// <param name="howManyPointsPerShape">
        /// The number of new points to create for the entire polyline.
        /// </param>
        /// <returns>
        /// A new List of points with 'howManyPointsPerShape' points interpolated, 
        /// or a copy of the original list if 'howManyPointsPerShape' is not positive.
        /// </returns>
        internal List<Point3D> MakeLineDense(List<Point3D> points, int howManyPointsPerShape)
        {
            if (points == null || !points.Any())
            {
                _logger.Warning("MakeLineDense: 'points' is null or empty. Returning empty list.");
                return new List<Point3D>();
            }

            if (howManyPointsPerShape <= 0)
            {
                _logger.Warning("MakeLineDense: 'howManyPointsPerShape' must be positive. Using original points.");
                return new List<Point3D>(points);
            }

            // A zero length, as for a line with all points equal, would make the spacing zero and
            // the division below infinite, so that case returns a copy first.
            double lineLength = Calculations.GetShapeLength(points);
            if (lineLength <= 0)
            {
                _logger.Warning("MakeLineDense: calculated length is zero or negative. Returning original points.");
                return new List<Point3D>(points);
            }

            // Calculate the spacing between consecutive points
            double lengthBetweenPoints = lineLength / howManyPointsPerShape;

            // Calculate the difference between each point
            List<Point3D> newPoints = new List<Point3D>();
            // The output always begins with the first input point and ends with the last one,
            // whatever the spacing.
            newPoints.Add(points.First());
            for (int i = 1; i < points.Count; i++)
            {
                // Ratio of segment length to the spacing. Example: a 10 long segment with spacing
                // 0.5 gives 20, so j runs 0..19 and the segment start is added again at j = 0,
                // after the previous segment's end point.
                double howManyPoints = (points[i] - points[i - 1]).Length / lengthBetweenPoints;
                var pointsAux = points[i] - points[i - 1];
                pointsAux.Normalize();
                pointsAux *= lengthBetweenPoints;
                // A fractional count rounds up here, since j < 2.3 still runs j = 2; the last
                // interpolated point can then sit past points[i]-spacing, just before the end
                // point that follows.
                for (int j = 0; j < howManyPoints; j++)
                {
                    newPoints.Add(points[i - 1] + (pointsAux * j));
                }
                newPoints.Add(points[i]);
            }
            return newPoints;
        }

        #region Event handlers

        /// <summary>
        /// Handles the MouseWheel event to perform zooming on the plot manually,
        /// maintaining the plot's aspect ratio.
        /// </summary>
        /// <param name="e">MouseEventArgs containing the state of the mouse wheel.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Get the center of the current view
            double centerX = (Plot.Axes.Bottom.Min + Plot.Axes.Bottom.Max) / 2;
            double centerY = (Plot.Axes.Left.Min + Plot.Axes.Left.Max) / 2;

            // Get the current view size
            double rangeY = Plot.Axes.Left.Max - Plot.Axes.Left.Min;

            // Zoom factor
            double zoomFactor = e.Delta > 0 ? 0.8 : 1.2;

            // Calculate the new ranges
            double controlAspectRatio = (double)Width / Height;
            // Zooming keeps the view centre instead of the mouse position. 0.8 zooms in and 1.2
            // zooms out, so one step in then one out leaves 0.96 of the range.
            double newRangeY = rangeY * zoomFactor;
            // X comes from the new Y range times the aspect, which keeps the equal scale without
            // calling ForceEqualAxisRange.
            double newRangeX = newRangeY * controlAspectRatio;

            // Update the axis limits
            Plot.Axes.Left.Min = centerY - newRangeY / 2;
            Plot.Axes.Left.Max = centerY + newRangeY / 2;
            Plot.Axes.Bottom.Min = centerX - newRangeX / 2;
            Plot.Axes.Bottom.Max = centerX + newRangeX / 2;

            // The base wheel handler is not called, so the library's own wheel zoom does not also
            // run.
            Refresh();
        }

        /// <summary>
        /// Handles the MouseUp event, restoring the plot's aspect ratio
        /// when the user releases a mouse button other than the right one.
        /// </summary>
        /// <param name="e">MouseEventArgs containing the state of the mouse button.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Right-button events skip the base handler and the scale step, so the context menu
            // opens without moving the view.
            if (e.Button == MouseButtons.Right)
            {
                // Skip for context menu
                return;
            }

            base.OnMouseUp(e);
            // Runs after the base handler, so any pan or zoom it applied is brought back to equal
            // scale.
            ForceEqualAxisRange();
            this.Refresh();
        }

        /// <summary>
        /// Handles the MouseDown event, restoring the plot's aspect ratio
        /// when the user presses a mouse button other than the right one.
        /// </summary>
        /// <param name="e">MouseEventArgs containing the state of the mouse button.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Skip for context menu
                return;
            }

            base.OnMouseDown(e);
            ForceEqualAxisRange();
            this.Refresh();
        }

        /// <summary>
        /// Handles the MouseMove event, restoring the plot's aspect ratio while panning with the middle button.
        /// </summary>
        /// <param name="e">MouseEventArgs containing the state of the mouse.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Skip for context menu
                return;
            }

            base.OnMouseMove(e);

            // Only middle-drag pans, so the scale is only restored while that button is held.
            if (e.Button == MouseButtons.Middle)
            {
                ForceEqualAxisRange();
                this.Refresh();
            }
        }

        /// <summary>
        /// Handles the resize event of the plot control and updates the plot view with the last refreshed parameters.
        /// </summary>
        /// <param name="e">The event data associated with the resize event.</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Every resize rebuilds the plot, which also discards the user's current zoom and pan.
            RefreshView(
                _lastRefreshPlotParams.ReverseOrder,
                _lastRefreshPlotParams.FirstPointLabel,
                _lastRefreshPlotParams.LastPointLabel,
                _lastRefreshPlotParams.FromNode,
                _lastRefreshPlotParams.ToNode,
                _lastRefreshPlotParams.FromNodeCoverZ,
                _lastRefreshPlotParams.ToNodeCoverZ,
                _lastRefreshPlotParams.PipeDiameter);

            // After the context menu or resizing, check if AspectRatio is not initialized.
            if (!_aspectRatioInitialized)
            {
                ForceEqualAxisRange();
                // Mark as initialized so it does not execute more!
                _aspectRatioInitialized = true;
            }
        }

        #endregion Event handlers
    }
}
