using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Helper.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace TORLATIX.App.AlnoLor.VX.Features.PathManipulation
{
    /// <summary>
    /// Main coordinator class for the Path Editor functionality in ValvaRia 3DVX.
    /// This class handles the complete workflow of editing inspection paths (centerlines) 
    /// in the 3D viewport, including various geometric manipulation operations.
    /// </summary>
    /// <remarks>
    /// The PathEdit class serves as the central controller that:
    /// - Manages the toolbar UI and its button events
    /// - Coordinates between 3D viewport (MyViewportLayout) and UI controls (ValueControl, ForwardBackwardControl)
    /// - Handles point-based path editing (add, move, delete, insert points)
    /// - Provides advanced operations: smoothing, welding, adding, rotation, bending
    /// - Integrates with measurement points from inspection forward/backward files
    /// - Maintains an undo stack for operation reversal
    /// - Manages visual feedback with drop lines, manipulators, and color-coded path visualization
    /// </remarks>
    internal class PathEdit
    {
        // Core dependencies for 3D viewport and UI controls
        private readonly TORLATIX.ValvaRia.SDK.GIS.VxConnector _vxConnector;
        private readonly MyViewportLayout _viewportLayout;
        private readonly ToolStrip _toolStripPathEdit;
        private readonly ValueControl _valueControl;
        private readonly ForwardBackwardControl _forwardBackwardControl;

        // Color scheme for different path states and visualization modes
        private readonly Color DEFAULT_RAIL_PART_COLOR = Color.DarkGoldenrod;  // Default path color
        private Color _railPathColor;                                          // Current path color
        private readonly Color FORWARD_COLOR = Color.Orange;                  // Forward inspection color
        private readonly Color BACKWARD_COLOR = Color.DodgerBlue;             // Backward inspection color
        private Color _dropLineColor = Color.Black;                          // Color for drop lines to plan

        // 3D visual elements for path representation
        private readonly List<CompositeCurve> _railView = [];        // Main path curve representation
        private List<Point> _points = [];                           // Control points along the path
        private List<Line> _dropLines = [];                         // Vertical lines from points to plan

        // State management for current section being edited
        private Section _section;                                    // Current section being modified
        private readonly Stack<List<Point3D>> _undoStack = new();   // Undo history for point positions
        private MeasurementType _measurement;                        // Measurement type stored with the saved shape
        private MeasurementType _measurementFromMeasurementPoints;   // Measurement type of a path loaded from measurement points
        private readonly Dictionary<Guid, List<SectionMeasurement>> _measurmentDictionary = new(); // Measurements per inspection

        // Selection and indexing for batch operations
        private int _actionFromIndex = -1;    // Start index for range operations (smooth, insert)
        private int _actionToIndex = -1;      // End index for range operations
        private Point3D _moveManipulatorStart;  // Original position for move manipulator reference

        /// <summary>
        /// Initializes a new PathEdit instance with required UI and 3D viewport dependencies.
        /// Sets up event handlers for all toolbar buttons and connects to viewport selection events.
        /// </summary>
        /// <param name="viewportLayout">The 3D viewport control where path editing takes place</param>
        /// <param name="toolStripPathEdit">Toolbar containing path editing operation buttons</param>
        /// <param name="valueControl">Slider control for user input during parameterized operations</param>
        /// <param name="forwardBackwardControl">Control for forward/backward inspection path loading</param>
        /// <param name="vxConnector">Connector for ValvaRia VX backend communication</param>
        public PathEdit(MyViewportLayout viewportLayout, ToolStrip toolStripPathEdit, ValueControl valueControl,
            ForwardBackwardControl forwardBackwardControl, VxConnector vxConnector)
        {
            _vxConnector = vxConnector;
            _viewportLayout = viewportLayout;
            // Subscribe to viewport selection changes for dynamic UI updates
            _viewportLayout.SelectionChanged += ViewportLayoutSelectionChanged;

            this._toolStripPathEdit = toolStripPathEdit;
            this._valueControl = valueControl;
            this._forwardBackwardControl = forwardBackwardControl;


            // Wire up toolbar button events using the Items indexer
            ToolStripItemCollection toolStripItems = toolStripPathEdit.Items;

            // Basic path point editing operations
            toolStripItems["btnPathUndo"].Click += BtnPathUndo_Click;          // Restore previous position
            toolStripItems["btnPathSmooth"].Click += BtnPathSmooth_Click;      // Reduce path complexity
            toolStripItems["btnPathInsert"].Click += BtnPathInsert_Click;      // Add point between existing ones
            toolStripItems["btnPathDelete"].Click += BtnPathDelete_Click;      // Remove selected points
            toolStripItems["btnPathMove"].Click += BtnPathMove_Click;          // Manual point positioning

            // Advanced geometric operations
            toolStripItems["btnPathWeld"].Click += BtnPathWeld_Click;          // Connect points with straight line
            toolStripItems["btnPathAddPoints"].Click += BtnPathAddPoints_Click; // Add multiple intermediate points
            toolStripItems["btnPathRotate"].Click += BtnPathRotate_Click;      // Rotate subset around axis
            toolStripItems["btnPathBend"].Click += BtnPathBend_Click;          // Apply bezier-curve bending

            // External integration and measurement operations
            toolStripItems["btnPathForwardBackward"].Click += BtnPathForwardBackward_Click; // Load from inspection
            toolStripItems["btnPathAccept"].Click += BtnPathAccept_Click;         // Save changes
            toolStripItems["btnPathCancel"].Click += BtnPathCancel_Click;         // Discard changes

        }

        /// <summary>
        /// Event raised when path editing is completed (saved or cancelled)
        /// </summary>
        public event EventHandler PathEditCompleted;

        /// <summary>
        /// Indicates whether a section is currently being edited
        /// </summary>
        public bool IsActive => _section != null;

        /// <summary>
        /// The list of control points along the path being edited.
        /// Getter returns internal list, setter properly cleans up viewport before assignment.
        /// </summary>
        private List<Point> Points
        {
            get => _points;
            set
            {
                // First, remove all existing point entities from viewport
                foreach (Point pnt in Points)
                {
                    _viewportLayout.Entities.Remove(pnt);
                }

                // Null clears the existing list in place and does not add anything to the
                // viewport.
                if (value == null)
                {
                    // If setting to null, clear the internal list
                    _points.Clear();
                    return;
                }
                // If setting to new list, update internal reference and add to viewport
                _points = value;
                // The given list becomes the internal list itself, so later changes to it affect
                // Points directly.
                _viewportLayout.Entities.AddRange(_points, VxLayerName.Point);
            }
        }

        /// <summary>
        /// Starts editing the path of the given section.
        /// Shows the toolbar, creates the control points and disables selection of the sections.
        /// </summary>
        /// <param name="section">The section whose path is edited</param>
        public void Edit(Section section)
        {
            _toolStripPathEdit.Visible = true;
            _section = section;
            _measurement = MeasurementType.Unknown;
            _railPathColor = DEFAULT_RAIL_PART_COLOR;
            Points = PreparePointEntities();
            _undoStack.Clear();
            UpdateView();
            UpdateSelectedPoints();
            // While editing, GIS entities cannot be selected and the section's own 3D shapes are
            // hidden, so only the edit points can be picked.
            SetSelectable(false);
            _railPathColor = DEFAULT_RAIL_PART_COLOR;
        }

        /// <summary>
        /// Creates point entities from section geometry and sets up the control point visualization.
        /// Transforms the section's shape data into 3D viewport points with distance-based coloring.
        /// Points closer to the end are shown more red to indicate distance from start.
        /// </summary>
        private List<Point> PreparePointEntities(List<Point3D> points = null)
        {
            int n = 0;
            IEnumerable<Point3D> points3d = null;
            if (points != null)
            {
                // Use provided points for undo operations
                n = points.Count;
                points3d = points.AsEnumerable();
            }
            else if (_section.Shape != null)
            {
                // Extract points from section shape and apply coordinate translation
                n = _section.Shape.Points.Count();
                Vector3D translation = RenderSettings.Instance.Translation;
                points3d = _section.Shape.Points.ToList().GetPoints().Select(p => translation + p);
            }

            if (points3d is null)
            {
                return [];
            }

            // Calculate color gradient factor: closer to end = more red
            double factor = n < 2 ? 1 : 1 / (double)n;
            List<Point> res = [];
            foreach (Point3D pnt in points3d)
            {
                Point p = new(pnt);
                // Color gradient: blue (start) to red (end) based on position in path
                int red = (int)(255 * n * factor);
                // Color.FromArgb(int, int, int) takes red, green and blue, so the gradient value
                // goes into the green channel and blue stays at 255.
                p.Color = Color.FromArgb(0, red, 255);
                p.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                p.LineWeight = 5f;
                p.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                res.Add(p);
                n--;
            }
            return res;
        }

        /// <summary>
        /// Saves the edited path back to the ValvaRia database and exits edit mode.
        /// Converts viewport points back to section shape coordinates with translation compensation.
        /// Updates the section via VxConnector communication.
        /// </summary>
        internal void SaveChanges()
        {
            // Apply reverse translation to convert back to database coordinates
            Vector3D translation = RenderSettings.Instance.Translation;
            // This subtracts the same render translation that PreparePointEntities added, turning
            // view coordinates back into database coordinates.
            List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> pts3d = Points.Select(p => (p.Position - translation).ToPoint()).ToList();

            // Prepare data for database update
            Dictionary<string, object> data = new()
            {
                { "OBJ_PK", _section.Id },                                           // Section primary key
                { "OBJ_Shape_WKT", ShapeWKT.ToWKTString(pts3d, WKTType.LINESTRING, _measurement) } // Updated shape in WKT format
            };

            // Send update to ValvaRia backend via VxConnector
            _vxConnector.SendToValvaRiaVX(EntityType.Section, data);

            // Exit edit mode and clean up UI
            PathEditEnd();
        }

        /// <summary>
        /// Ends the current path editing session and performs cleanup operations.
        /// Re-enables section selection, hides toolbar, removes temporary view elements,
        /// and notifies listeners that editing has completed.
        /// </summary>
        private void PathEditEnd()
        {
            // Re-enable section and sewer selection
            SetSelectable();

            // Hide toolbar and clean up temporary view elements
            _toolStripPathEdit.Visible = false;
            DeleteView();
            // The section is cleared after DeleteView, because IsActive depends on it and
            // SetSelectable above still needs it.
            _section = null;

            // Notify listeners that path editing is complete
            PathEditCompleted?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Controls selection capability of section entities in the viewport.
        /// During path editing, sections should not be selectable to avoid conflicts.
        /// When exiting editing, sections become selectable again.
        /// </summary>
        /// <param name="selectable">True to enable selection, false to disable during editing</param>
        private void SetSelectable(bool selectable = true)
        {
            foreach (Entity ent in _viewportLayout.Entities)
            {
                if (ent.EntityData is TORLATIX.ValvaRia.SDK.GIS.Model.IGisObject)
                {
                    ent.Selectable = selectable;
                }
            }
            ((GisObjectEntites)_section.ExternalItem).Shapes3D.ForEach(s => s.Visible = selectable);
        }

        /// <summary>
        /// Event handler for viewport selection changes.
        /// Updates UI state and drop line visualization based on current point selections.
        /// </summary>
        private void ViewportLayoutSelectionChanged(object sender, EventArgs e)
        {
            UpdateSelectedPoints();
        }

        /// <summary>
        /// Updates visual elements and UI state based on current point selection.
        /// Refreshes drop lines and enables appropriate toolbar buttons.
        /// </summary>
        private void UpdateSelectedPoints()
        {
            if (!IsActive)
            {
                return;
            }

            UpdateDropLines();
            UpdateToolbarButtonEnable();
            _viewportLayout.Invalidate();
        }

        /// <summary>
        /// Updates toolbar button enable states based on current point selection count and modes.
        /// Different operations require different selection patterns:
        /// - Smooth/Delete/Move: 1-2 points
        /// - Insert: exactly 1 point
        /// - Weld/Add Points/Rotate/Bend: exactly 2 points for range operations
        /// - Undo: at least one restore point exists
        /// </summary>
        private void UpdateToolbarButtonEnable()
        {
            // Count currently selected points
            int nBetween = this.Points.Count(x => x.Selected);
            ToolStripItemCollection toolStripItems = _toolStripPathEdit.Items;

            // Enable/disable buttons based on current selection count
            toolStripItems["btnPathSmooth"].Enabled = nBetween == 1 || nBetween == 2;
            toolStripItems["btnPathInsert"].Enabled = nBetween == 1;
            toolStripItems["btnPathDelete"].Enabled = nBetween == 1 || nBetween == 2;
            toolStripItems["btnPathMove"].Enabled = nBetween == 1 || nBetween == 2;
            toolStripItems["btnPathWeld"].Enabled = nBetween == 2;
            toolStripItems["btnPathAddPoints"].Enabled = nBetween == 2;
            toolStripItems["btnPathRotate"].Enabled = nBetween == 2;
            toolStripItems["btnPathBend"].Enabled = nBetween == 2;
            toolStripItems["btnPathUndo"].Enabled = _undoStack.Count > 0;
            toolStripItems["btnPathMeasure"].Enabled = nBetween == 2;

            string text = string.Empty;
            string tooltip = string.Empty;

            if (nBetween == 2)
            {
                this.MeasureSelection(out text, out tooltip);
            }
            this._toolStripPathEdit.Items["lblPathMeasure"].Text = text;
            this._toolStripPathEdit.Items["lblPathMeasure"].ToolTipText = tooltip;
        }

        /// <summary>
        /// Measure path between the first and second selected point.
        /// </summary>
        private void MeasureSelection(out string measureText, out string tooltipText)
        {
            int firstIdx = this.Points.FindIndex(x => x.Selected);
            int lastIdx = this.Points.FindLastIndex(x => x.Selected);

            // This branch applies when fewer than two distinct points are selected. The caller
            // only calls this method when exactly two are selected.
            if (firstIdx < 0 || firstIdx == lastIdx)
            {
                measureText = string.Empty;
                tooltipText = string.Empty;
            }

            // Length of curve segment
            double curveLength = CalculateLength(this.Points.Skip(firstIdx).Take(lastIdx - firstIdx + 1).Select(p => p.Position).ToList());

            // Direct distance from point A to B
            Vector3D direct = new Vector3D(this.Points[firstIdx].Position, this.Points[lastIdx].Position);

            measureText = direct.Length.ToString("0.00");
            // The tooltip shows the straight-line distance, the length along the path and the
            // vector. For the points (0,0,0), (3,0,0) and (3,4,0), that is 5.00 / 7.00 / and the
            // vector (3,4,0).
            tooltipText = $"{direct.Length:0.00} / {curveLength:0.00} / {direct.ToString()}";
        }

        /// <summary>
        /// Calculates the length of a polyline if there are at least 2 points.
        /// </summary>
        /// <param name="points">List of 3D points forming the polyline.</param>
        /// <returns>The total length of the polyline, or 0 if fewer than 2 points.</returns>
        private double CalculateLength(List<Point3D> points)
        {
            if (points.Count < 2)
                return 0.0;

            double length = 0.0;
            Point3D prev = points[0];

            for (int i = 1; i < points.Count; i++)
            {
                Point3D current = points[i];
                length += new Vector3D(prev, current).Length;

                prev = current;
            }

            return length;
        }

        /// <summary>
        /// Initializes a path editing operation with event handler registration and state management.
        /// Creates a restore point for undo functionality and disables toolbar during active editing.
        /// </summary>
        /// <param name="valueHandler">Event handler for value change events (used by ValueControl)</param>
        /// <param name="fbHandler">Event handler for forward/backward change events (used by ForwardBackwardControl)</param>
        private void StartPathOperation(ValueChangedEventHandler valueHandler, ForwardBackwardChangedEventHandler fbHandler = null)
        {
            // Register event handlers for the active controls
            _valueControl.ValueChanged += valueHandler;
            // Adding or removing a null handler on a C# event does nothing, so operations that use
            // only one of the two controls can pass null.
            _forwardBackwardControl.ForwardBackwardChanged += fbHandler;

            _toolStripPathEdit.Enabled = false;  // Disable toolbar during operation
            // Every operation pushes exactly one restore point before it starts. Its value
            // handlers rebuild the preview from the top of the stack.
            AddRestorePoint();                   // Save current state for undo
        }

        /// <summary>
        /// Completes a path editing operation, cleaning up event handlers and restoring UI state.
        /// If operation was cancelled, restores the previous point positions from undo stack.
        /// </summary>
        /// <param name="dialogResult">Result of the user interaction (OK or Cancel)</param>
        /// <param name="valueHandler">Event handler to unregister (if not using ForwardBackward control)</param>
        /// <param name="fbHandler">Event handler to unregister (if using ForwardBackward control)</param>
        private void EndPathOperation(DialogResult dialogResult, ValueChangedEventHandler valueHandler, ForwardBackwardChangedEventHandler fbHandler = null)
        {
            // Unregister event handlers to prevent memory leaks
            _valueControl.ValueChanged -= valueHandler;
            _forwardBackwardControl.ForwardBackwardChanged -= fbHandler;

            _toolStripPathEdit.Enabled = true;  // Re-enable toolbar

            // A cancel pops the restore point pushed by StartPathOperation, restoring the state
            // from before the operation. After OK the restore point stays on the stack as the undo
            // entry.
            if (dialogResult == DialogResult.Cancel)
            {
                // Operation cancelled - restore previous state
                LoadPreviewiousRestorePoint();
                UpdateView();
            }
            else if (fbHandler != ForwardBackwardChanged)  // If not setting measurement
            {
                // Reset measurement mode to default
                this._measurement = MeasurementType.Unknown;
            }
            UpdateSelectedPoints();
        }

        /// <summary>
        /// Event handler for smooth button. Reduces path complexity by removing unnecessary intermediate points.
        /// Allows user to specify angular tolerance to determine which points to remove based on direction changes.
        /// </summary>
        private void BtnPathSmooth_Click(object sender, EventArgs e)
        {
            {
                // Ensure currently two points are selected
                if (!this.PrepareActionIndexes())
                {
                    return;
                }
                StartPathOperation(this.Smooth_ValueChanged);
                this._valueControl.Setup_0_to_90();
                this._valueControl.Init(0.0);
                return;
            }
        }

        /// <summary>
        /// Handles value changes during smooth operation. Applies angular smoothing algorithm
        /// that removes intermediate points when the angle between consecutive path segments
        /// is less than the specified tolerance.
        /// </summary>
        private void Smooth_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (e.Result != DialogResult.None)
            {
                this.EndPathOperation(e.Result, this.Smooth_ValueChanged);
                return;
            }
            double valueRadians = e.Value.DegToRad();
            int startIndex = this._actionFromIndex;
            int endIndex = this._actionToIndex;
            List<Point3D> points = this._undoStack.Peek().Clone();
            List<Point3D> points2 = this.AveragePath(points, valueRadians, startIndex, ref endIndex);
            this.Points = this.PreparePointEntities(points2);
            this.UpdateView();
            this.UpdateSelectedPoints();
        }

        /// <summary>
        /// Smooths a path by averaging positions of points that are close to each other according to the given threshold.
        /// </summary>
        /// <param name="path">The original list of 3D points representing the path.</param>
        /// <param name="smoothAngleRad">A point is considered close to another point if the angle between its direction 
        /// vectors is smaller than smoothAngleRad in radians.</param>
        /// <param name="idxStart">The index in path where actual work should start.</param>
        /// <param name="idxEnd">The index in path where actual work should end.</param>
        /// <returns>A new smoothed list of 3D points.</returns>
        public List<Point3D> AveragePath(List<Point3D> path, double smoothAngleRad, int idxStart, ref int idxEnd)
        {
            int i = idxStart;
            // This runs until only one point is left between i and idxEnd. idxEnd is decremented
            // on every removal, so the range shrinks with the list and points after the original
            // end are never touched.
            while (idxEnd - i > 1)
            {
                Vector3D vect1 = new Vector3D(path[i], path[i + 1]);
                Vector3D vect2 = new Vector3D(path[i + 1], path[i + 2]);
                vect1.Normalize();
                vect2.Normalize();
                // When the bend at path[i + 1] is within the tolerance, the middle point is
                // removed and i stays put, so the next segment is compared against the same start
                // point. With a tolerance of 0, only exactly collinear points are removed.
                if (Vector3D.AngleBetween(vect1, vect2) <= smoothAngleRad)
                {
                    path.RemoveAt(i + 1);
                    idxEnd--;
                }
                else
                {
                    i++;
                }
            }

            // The list is modified in place and returned. Callers pass a clone of the restore
            // point so that the undo state stays intact.
            return path;
        }

        /// <summary>
        /// Event handler for insert button. Allows inserting a new point between two existing points 
        /// by moving the selected point along the path direction.
        /// </summary>
        private void BtnPathInsert_Click(object sender, EventArgs e)
        {
            int selidx = this.Points.FindIndex(x => x.Selected);
            if (selidx < 0 || this.Points.Count - 1 == selidx)
            {
                return; // no selection or last point selected
            }

            this._actionFromIndex = this.Points.FindIndex(x => x.Selected);
            this.StartPathOperation(Insert_ValueChanged);
            this._valueControl.Setup_30_to_30();
            this._valueControl.Init(0.0);
        }

        /// <summary>
        /// Handles value changes during point insertion. Moves the selected point along the path 
        /// direction (toward next/previous point) by the specified distance.
        /// </summary>
        private void Insert_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (e.Result != DialogResult.None)
            {
                this.EndPathOperation(e.Result, this.Insert_ValueChanged);
                return;
            }

            List<Point3D> points = _undoStack.Peek().Clone();
            int from = this._actionFromIndex;
            int to = points.Count - 1;
            // A positive value shifts the selected point and every point after it. A negative
            // value shifts every point from the start up to the selected one. In both cases the
            // shift runs along the direction from the selected point to the next one.
            if (e.Value < 0)
            {
                to = from;
                from = 0;
            }
            // This needs a point after the selected one, which is why the click handler returns
            // when the last point is selected.
            Vector3D vect = new Vector3D(points[this._actionFromIndex], points[this._actionFromIndex + 1]);
            vect.Normalize();
            Vector3D vect2 = vect * e.Value;
            // Every point is rebuilt from the restore point on each slider change, so the offsets
            // never accumulate between slider events.
            for (int i = 0; i < this._points.Count; i++)
            {
                if (from <= i && i <= to)
                {
                    this.Points[i].Position = points[i] + vect2;
                }
                else
                {
                    this.Points[i].Position = points[i];
                }
            }
            this.UpdateView();
            this.UpdateSelectedPoints();
        }

        /// <summary>
        /// Event handler for delete button. Removes the selected point, or all points
        /// from the first to the last selected point when two points are selected.
        /// </summary>
        private void BtnPathDelete_Click(object sender, EventArgs e)
        {
            // Prepare undo
            int selCount = this.Points.Count(x => x.Selected);
            if (selCount == 0 || selCount > 2)
            {
                return;
            }

            this.AddRestorePoint();
            var list = new List<Entity>();
            int from = this.Points.FindIndex(x => x.Selected);
            if (selCount == 1)
            {
                list.Add(this.Points[from]);
                this.Points.RemoveAt(from);
            }
            else
            {
                // Here to is a count, not an index. Selecting indices 2 and 5 removes 4 points, at
                // indices 2 through 5.
                int to = this.Points.FindLastIndex(x => x.Selected) - from + 1;

                list.AddRange(this.Points.Skip(from).Take(to));
                this.Points.RemoveRange(from, to);
            }
            // The removed entities are taken out of the viewport by hand, because RemoveAt and
            // RemoveRange on the list bypass the Points setter.
            list.ForEach(entity => this._viewportLayout.Entities.Remove(entity));
            this._measurement = MeasurementType.Unknown;
            this.UpdateView();
            this.UpdateSelectedPoints();
        }

        /// <summary>
        /// Event handler for weld button. Welds two section points by connecting the selected 
        /// points with a straight line. Points between the selected ones are removed and
        /// remaining points are translated to maintain connectivity.
        /// </summary>
        private void BtnPathWeld_Click(object sender, EventArgs e)
        {
            int firstIdx = this.Points.FindIndex(x => x.Selected);
            int lastIdx = this.Points.FindLastIndex(x => x.Selected);
            if (firstIdx < 0 || firstIdx == lastIdx)
            {
                return; // there are not exactly two points selected
            }

            this.AddRestorePoint();

            Point3D firstPnt = this.Points[firstIdx].Position;
            Point3D lastPnt = this.Points[lastIdx].Position;
            // The translation maps the last selected point onto the first one. The remaining tail
            // is shifted by it, so the tail stays attached at the first selected point.
            Point3D translateVector = firstPnt - lastPnt;

            List<Point3D> pnts = this._undoStack.Peek().Clone();
            // This removes indices firstIdx + 1 through lastIdx, including the last selected
            // point. For example, with first = 2 and last = 5, points 3, 4 and 5 go, and the old
            // point 6 becomes point 3, moved by p2 - p5.
            pnts.RemoveRange(firstIdx + 1, lastIdx - firstIdx);
            for (int i = firstIdx + 1; i < pnts.Count; i++)
            {
                pnts[i] += translateVector;
            }

            this.Points = this.PreparePointEntities(pnts);
            this.Points[firstIdx].Selected = true;
            if (firstIdx + 1 < this.Points.Count)
            {
                this.Points[firstIdx + 1].Selected = true;
            }

            this._measurement = MeasurementType.Unknown;
            this.UpdateView();
            this.UpdateSelectedPoints();
        }

        /// <summary>
        /// Event handler for move button. Activates object manipulator at the selected point's position.
        /// Allows continuous movement of the point until the operation is confirmed or cancelled.
        /// The moved point is presumed to be not far from the original point.
        /// </summary>
        private void BtnPathMove_Click(object sender, EventArgs e)
        {
            // With no selection, the manipulator starts at the first point, and a drag then moves
            // the whole path.
            Point selPnt = this.Points.FirstOrDefault(x => x.Selected) ?? this.Points.First();
            this._moveManipulatorStart = selPnt.Position;
            ObjectManipulatorHelper.ShowObjectManipulator(this._viewportLayout, this.Move_ObjectManipulator_MouseDrag, this._moveManipulatorStart, RotateAxis.None);

            this.StartPathOperation(this.Move_ValueChanged);
            this._valueControl.Setup_Ok_Cancel();
            this._valueControl.Show();
        }

        /// <summary>
        /// Handles object manipulator mouse drag events during point movement.
        /// Updates point position based on manipulator transformation matrix.
        /// </summary>
        private void Move_ObjectManipulator_MouseDrag(object sender, ObjectManipulator.ObjectManipulatorEventArgs e)
        {
            // This reads the restore point without cloning it. That is fine because this code only
            // reads from it.
            List<Point3D> pnts = this._undoStack.Peek();
            ObjectManipulator manipulator = this._viewportLayout.ObjectManipulator;
            // The manipulator's translation is taken from the fourth column of its transformation
            // matrix. It is applied relative to the restore point, so drags do not add up.
            Point3D translate = new Point3D(manipulator.Transformation.Matrix[0, 3], manipulator.Transformation.Matrix[1, 3], manipulator.Transformation.Matrix[2, 3]);

            int selIdx = this.Points.FindIndex(x => x.Selected);
            // A selected point at index 0, or no selection at all, moves the whole path. Any other
            // selected point moves alone.
            if (selIdx > 0)
            {
                this.Points[selIdx].Position = pnts[selIdx] + translate;
            }
            else
            {
                for (int i = 0; i < pnts.Count; i++)
                {
                    this.Points[i].Position = pnts[i] + translate;
                }
            }
            this.UpdateView();
            this.UpdateSelectedPoints();
        }

        /// <summary>
        /// Handles value change events during point movement operation.
        /// Finalizes movement when user confirms and deactivates active actions.
        /// </summary>
        private void Move_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (e.Result != DialogResult.None)
            {
                ObjectManipulatorHelper.HideObjectManipulator(this._viewportLayout, this.Move_ObjectManipulator_MouseDrag);
                this.EndPathOperation(e.Result, this.Move_ValueChanged);
                // After the manipulator is hidden, the viewport goes back to pick selection so
                // that points can be chosen again.
                this._viewportLayout.ActionMode = devDept.Eyeshot.actionType.SelectVisibleByPick;
                return;
            }
        }

        /// <summary>
        /// Event handler for add points button. Creates a new point based on two selected points.
        /// Requires exactly two points to be selected for adding intermediate points between them.
        /// </summary>
        private void BtnPathAddPoints_Click(object sender, EventArgs e)
        {
            // Ensure currently two points are selected
            if (!this.PrepareActionIndexes())
            {
                return;
            }
            this.StartPathOperation(this.AddPoints_ValueChanged);
            this._valueControl.Setup_0_to_12_int();
            this._valueControl.Init(0.0);
        }

        /// <summary>
        /// Handles value changes during point addition operation. Distributes the specified number of 
        /// new points evenly along the straight line between the two selected points.
        /// </summary>
        private void AddPoints_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (e.Result != DialogResult.None)
            {
                this.EndPathOperation(e.Result, this.AddPoints_ValueChanged);
                return;
            }
            List<Point3D> pnts = this._undoStack.Peek().Clone();
            Vector3D vect = new Vector3D(pnts[this._actionFromIndex], pnts[this._actionToIndex]);
            int n = (int)e.Value;
            // The new points split the straight line into n + 1 equal parts. With n = 3 they sit
            // at 1/4, 1/2 and 3/4 of the way.
            vect *= 1.0 / (n + 1);
            List<Point3D> insertPoints = new List<Point3D>();
            for (int i = 1; i <= n; i++)
            {
                insertPoints.Add(pnts[this._actionFromIndex] + i * vect);
            }
            pnts.InsertRange(this._actionFromIndex + 1, insertPoints);
            this.Points = this.PreparePointEntities(pnts);
            this.Points[this._actionFromIndex].Selected = true;
            // The second selected point has moved n places toward the end because of the inserted
            // points.
            this.Points[this._actionToIndex + n].Selected = true;
            this.UpdateView();
            this.UpdateSelectedPoints();
        }

        /// <summary>
        /// Event handler for rotate button. Rotates points between two selected points around the axis 
        /// defined by those points. Requires exactly two points to define the rotation axis.
        /// </summary>
        private void BtnPathRotate_Click(object sender, EventArgs e)
        {
            // Ensure currently two points are selected
            if (!this.PrepareActionIndexes())
            {
                return;
            }
            this.StartPathOperation(this.Rotate_ValueChanged);
            this._valueControl.Setup_90_to_90();
            this._valueControl.Init(0.0);
        }

        /// <summary>
        /// Handles value changes during rotation operation. Rotates all points after the first selected point
        /// around the axis defined by the locations of the two selected points.
        /// </summary>
        private void Rotate_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (e.Result != DialogResult.None)
            {
                this.EndPathOperation(e.Result, this.Rotate_ValueChanged);
                return;
            }

            List<Point3D> pnts = this._undoStack.Peek().Clone();
            // The first selected point is part of the axis, so rotation starts after it.
            // Everything up to the end of the path turns, not only the points up to the second
            // selected point.
            this.RotateAroundAxis(pnts, this._actionFromIndex + 1, pnts[this._actionFromIndex], pnts[this._actionToIndex], e.Value);
            for (int i = 0; i < this._points.Count; i++)
            {
                this.Points[i].Position = pnts[i];
            }
            this.UpdateView();
            this.UpdateSelectedPoints();
        }

        /// <summary>
        /// Rotates points from startIdx to the end of the path around the axis defined by two points.
        /// </summary>
        /// <param name="points">The list of 3D points representing the path, which will be modified in-place.</param>
        /// <param name="startIdx">The index in path where the rotation should start.</param>
        /// <param name="axisP1">The first point defining the rotation axis.</param>
        /// <param name="axisP2">The second point defining the rotation axis.</param>
        /// <param name="angleDeg">The rotation angle in degrees.</param>
        private void RotateAroundAxis(List<Point3D> points, int startIdx, Point3D axisP1, Point3D axisP2, double angleDeg)
        {
            double angleRad = angleDeg.DegToRad();

            // Rotate points from startIdx to the end of the path
            for (int i = startIdx; i < points.Count; i++)
            {
                Point pnt = new Point(points[i]);
                pnt.Rotate(angleRad, axisP1, axisP2);
                points[i] = pnt.Position;
            }
        }

        /// <summary>
        /// Event handler for bend button. Applies a bezier curve bend (S-shape) to points between two selected points 
        /// around a rotation axis determined by the geometry of adjacent path segments.
        /// </summary>
        private void BtnPathBend_Click(object sender, EventArgs e)
        {
            // Ensure currently two points are selected
            if (!this.PrepareActionIndexes())
            {
                return;
            }
            this.StartPathOperation(this.Bend_ValueChanged);
            this._valueControl.Setup_90_to_90();
            this._valueControl.Init(0.0);
        }

        /// <summary>
        /// Handles value changes during bend operation. Creates an S-shaped bend using cubic Bezier curve 
        /// interpolation between the two selected points, rotated around a calculated axis.
        /// </summary>
        private void Bend_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (e.Result != DialogResult.None)
            {
                this.EndPathOperation(e.Result, this.Bend_ValueChanged);
                return;
            }

            // Rotate points from the first selected point onwards
            List<Point3D> pnts = this._undoStack.Peek().Clone();
            // GetRotationCenter reads the point before the first selected one and the point after
            // the second. When the range touches either end of the path, it uses the midpoint of
            // the two selected points instead.
            Point3D rotCenter = this.GetRotationCenter(pnts);
            Point3D rotAxis = this.GetRotationAxis(pnts, rotCenter);
            this.RotateAroundAxis(pnts, this._actionFromIndex, rotCenter, rotAxis, e.Value);
            for (int i = this._actionFromIndex; i < this._points.Count; i++)
            {
                this.Points[i].Position = pnts[i];
            }

            // S bend is a bezier curve on points between the selected points
            int rangeCount = this._actionToIndex - this._actionFromIndex;
            // With range count r, the inner points get t = 1/r, 2/r and so on. With r = 4 that
            // gives 0.25, 0.5 and 0.75. The endpoints at t = 0 and t = 1 keep their rotated
            // positions.
            double tDelta = 1.0 / rangeCount;
            Point3D p0 = pnts[this._actionFromIndex];
            Point3D p3 = pnts[this._actionToIndex];
            // The inner control points lie 75% of the way from each endpoint toward the rotation
            // center, which pulls the curve toward that corner.
            Point3D p1 = p0 + new Vector3D(p0, rotCenter) * 0.75;
            Point3D p2 = p3 + new Vector3D(p3, rotCenter) * 0.75;
            for (int i = this._actionFromIndex + 1; i < this._actionToIndex; i++)
            {
                double t = (i - this._actionFromIndex) * tDelta;
                double mt = 1 - t;
                // This is the cubic Bezier form. The coefficients always add up to 1, so the
                // result is a weighted blend of p0 through p3.
                this.Points[i].Position = mt * mt * mt * p0 + 3 * t * mt * mt * p1 + 3 * t * t * mt * p2 + t * t * t * p3;
            }
            this.UpdateView();
            this.UpdateSelectedPoints();
        }

        /// <summary>
        /// Calculates the rotation center for bend operation by finding the intersection of the line defined by 
        /// the two points before the selected points and the line defined by the two selected points.
        /// </summary>
        private Point3D GetRotationCenter(List<Point3D> points)
        {
            if (this._actionFromIndex < 1 || this._actionToIndex + 1 >= points.Count ||
                !this.CalculateLineLineIntersection(points[this._actionFromIndex - 1],
                                                    points[this._actionFromIndex],
                                                    points[this._actionToIndex],
                                                    points[this._actionToIndex + 1],
                                                    out Point3D rc1,
                                                    out Point3D rc2))
            {
                // When a neighbouring segment is missing, parallel or degenerate, the center falls back
                // to the midpoint of the two selected points.
                rc1 = points[this._actionFromIndex];
                rc2 = points[this._actionToIndex];
            }
            // For skew lines, the two closest points differ, so their midpoint is used.
            return (rc1 + rc2) * 0.5;
        }

        /// <summary>
        /// Calculates the rotation axis for bend operation based on geometry of path before and after the selected range.
        /// Used to project points along the plan, preventing sagging or bulging effects.
        /// </summary>
        private Point3D GetRotationAxis(List<Point3D> points, Point3D rotationCenter)
        {
            Vector3D vect1 = new Vector3D(points[this._actionFromIndex], points[this._actionToIndex]);
            // If the chord rises less than 45° from the XY plane, the Z axis is used as the
            // reference. Otherwise the X axis is used, so the cross products below do not collapse
            // to zero.
            Vector3D vect2b = vect1.AngleFromXY < 45.0.DegToRad() ? Vector3D.AxisZ : Vector3D.AxisX;
            // Crossing the chord with its own cross product gives a vector perpendicular to the
            // chord that lies in the plane of the chord and the reference axis. The result is a
            // point, not a direction, because RotateAroundAxis expects two axis points.
            return rotationCenter + Vector3D.Cross(vect1, Vector3D.Cross(vect1, vect2b));
        }

        /// <summary>
        /// Event handler for forward/backward button. Loads path from forward or backward measurement data 
        /// and converts it to editable points.
        /// </summary>
        private void BtnPathForwardBackward_Click(object sender, EventArgs e)
        {
            this.StartPathOperation(null, this.ForwardBackwardChanged);
            // _measurmentDictionary is handed to the control, which can fill it as a cache of
            // measurements per inspection.
            this._forwardBackwardControl.Init(this._section.Inspections.ToList(), _measurmentDictionary);
        }

        /// <summary>
        /// Handles forward/backward work to search for forward or backward measurement data.
        /// </summary>
        private void ForwardBackwardChanged(object sender, ForwardBackwardChangedEventArgs e)
        {
            if (e.Result != DialogResult.None)
            {
                this._railPathColor = this.DEFAULT_RAIL_PART_COLOR;
                // Only OK commits the measurement type. A cancel restores the points through
                // EndPathOperation.
                if (e.Result == DialogResult.OK)
                {
                    // Point list from measurement data
                    _measurement = this._measurementFromMeasurementPoints;
                    this.UpdateView();
                }
                this.EndPathOperation(e.Result, null, this.ForwardBackwardChanged);
                return;
            }
            this.SetPathFromMeasurementPoints(e.Forward);
            this.UpdateView();
            this.UpdateSelectedPoints();
        }

        /// <summary>
        /// Sets the path from measurement points based on the chosen direction.
        /// </summary>
        private void SetPathFromMeasurementPoints(bool isForwardInspection)
        {
            // Get selected forward or backward measurement
            SectionMeasurement secMeasurement = this._forwardBackwardControl.GetSecmesByMethod(isForwardInspection ? "forward" : "backward");
            if (secMeasurement == null)
            {
                // If no measurement exists for the chosen direction, the list is cleared in place
                // and no restore point is added here.
                this.Points = null;
                return;
            }
            this._railPathColor = isForwardInspection ? this.FORWARD_COLOR : this.BACKWARD_COLOR;

            // Measured shape points may not be sorted from start to end depending on image index values being not continuous.
            // Path editing assumes that it is the case, so we need to sort them without reordering points unexpectedly.
            if (secMeasurement.Shape == null || !secMeasurement.Shape.Points.Any())
            {
                return;
            }

            var measuredPoints = secMeasurement.Shape.Points.ToList();
            if (!isForwardInspection)
            {
                measuredPoints.Reverse();
            }
            var closestInspection = this._forwardBackwardControl.Inspection;

            // This measurement type is only copied into _measurement when the dialog is confirmed
            // with OK.
            this._measurementFromMeasurementPoints = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.MeasurementType.Observations;
            // The points are taken in their measured order (this SDK has no feature that sorts them).
            List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> computedPoints = measuredPoints;
            List<Point3D> visualisationPoints = computedPoints?.GetPoints();
            var trans = RenderSettings.Instance.Translation;
            // The translation is applied only when it is nonzero. This matches
            // PreparePointEntities, which always adds it for section shapes.
            if (trans.Length > 0)
            {
                visualisationPoints = visualisationPoints.Select(p => trans + p).ToList();
            }
            this.Points = this.PreparePointEntities(visualisationPoints);

        }

        /// <summary>
        /// Event handler for undo button. Restores the point positions to the previous restore point.
        /// This allows users to revert changes made by path editing operations.
        /// </summary>
        private void BtnPathUndo_Click(object sender, EventArgs e)
        {
            this.LoadPreviewiousRestorePoint();
            this.UpdateView();
            this.UpdateSelectedPoints();
        }

        /// <summary>
        /// Adds a restore point to the undo stack for undo functionality.
        /// Saves the current state of point positions for restoration if the operation is cancelled.
        /// </summary>
        private void AddRestorePoint()
        {
            this._undoStack.Push(this.Points.Select(x => x.Position).ToList());
            this.UpdateToolbarButtonEnable();
        }

        /// <summary>
        /// Loads the point positions from the most recent restore point in the undo stack.
        /// Restores previous positions and updates the display accordingly.
        /// </summary>
        private void LoadPreviewiousRestorePoint()
        {
            if (this._undoStack.Count > 0)
            {
                // Popping removes the entry, so each undo steps back exactly one operation.
                this.Points = this.PreparePointEntities(this._undoStack.Pop());
            }
            this.UpdateView();
            this.UpdateSelectedPoints();
            this.UpdateToolbarButtonEnable();
        }

        /// <summary>
        /// Updates the path visualization in the 3D view.
        /// Creates composite curves connecting all points and applies styling.
        /// </summary>
        private void UpdateView()
        {
            // With fewer than two points no curve can be built, so the previous rail stays in the
            // view.
            if (Points is null || Points.Count < 2)
            {
                return;
            }

            foreach (CompositeCurve comp in _railView)
            {
                _ = _viewportLayout.Entities.Remove(comp);
            }
            _railView.Clear();

            // The rail is rebuilt from scratch on every call. This keeps it in sync after points
            // are added or removed.
            CompositeCurve pathRail = new(Points.Select(p => p.Position).ToRailParts())
            {
                Color = this._railPathColor,
                ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity,
                LineWeight = 2,
                LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity,
                Selectable = false
            };
            _railView.Add(pathRail);

            _viewportLayout.Entities.AddRange(_railView, VxLayerName.PathEdit);
        }

        /// <summary>
        /// Completely removes all path visualization elements from the viewport.
        /// Called when exiting edit mode to clean up temporary visualization.
        /// </summary>
        public void DeleteView()
        {
            foreach (CompositeCurve comp in _railView)
            {
                _ = _viewportLayout.Entities.Remove(comp);
            }

            Points = null;  // Remove point entities

            _railView.Clear();

            DeleteDropLines();
            _viewportLayout.Invalidate();
        }

        /// <summary>
        /// Updates the color of drop lines based on background color for optimal visibility.
        /// Called when viewport background color changes.
        /// </summary>
        /// <param name="dark">True for dark background (white lines), false for light background (black)</param>
        public void DarkBackground(bool dark)
        {
            _dropLineColor = dark ? Color.White : Color.Black;
            foreach (Line line in _dropLines)
            {
                line.Color = this._dropLineColor;
            }
        }

        /// <summary>
        /// Creates vertical drop lines from each path point down to the plan level.
        /// These lines provide visual context showing the 3D position of points relative to the base plane.
        /// Only shown when object manipulator is visible to avoid cluttering the view.
        /// </summary>
        public void UpdateDropLines()
        {
            DeleteDropLines();  // Remove existing lines first

            // Only create drop lines if there are points and manipulator is visible
            if (Points.Count == 0 || !_viewportLayout.ObjectManipulator.Visible)
            {
                return;
            }

            // Each line drops straight down in Z to the plan height and keeps the X and Y of its
            // point.
            double _planHeight = RenderSettings.Instance.PlanHeight;
            _dropLines = Points.Select(p =>
            {
                Line ln = new(p.Position, new Point3D(p.Position.X, p.Position.Y, _planHeight))
                {
                    Color = this._dropLineColor,
                    ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity
                };
                return ln;
            }).ToList();

            _viewportLayout.Entities.AddRange(_dropLines, VxLayerName.PathEdit);
        }

        /// <summary>
        /// Removes all current drop lines from the viewport.
        /// Called before creating new drop lines or when clearing the visualization.
        /// </summary>
        public void DeleteDropLines()
        {
            foreach (Line line in _dropLines)
            {
                _ = _viewportLayout.Entities.Remove(line);
            }
            _dropLines.Clear();
        }

        /// <summary>
        /// Calculates the intersection point(s) between two 3D line segments.
        /// Used for bend operation calculations and line-line intersection tests.
        /// Returns false if segments are parallel or coincident.
        /// </summary>
        /// <param name="p1">Start point of first line segment</param>
        /// <param name="p2">End point of first line segment</param>
        /// <param name="p3">Start point of second line segment</param>
        /// <param name="p4">End point of second line segment</param>
        /// <param name="resultSegmentPoint1">Resulting intersection point on first segment</param>
        /// <param name="resultSegmentPoint2">Resulting intersection point on second segment</param>
        /// <returns>True if valid intersection found, false if parallel/coincident</returns>
        public bool CalculateLineLineIntersection(Point3D p1, Point3D p2, Point3D p3, Point3D p4, out Point3D resultSegmentPoint1, out Point3D resultSegmentPoint2)
        {
            resultSegmentPoint1 = new Point3D();
            resultSegmentPoint2 = new Point3D();

            // This epsilon is compared against squared lengths and the determinant, not against
            // plain distances.
            const double EPS = 1e-15;   // Epsilon for numerical precision in geometric calculations
            Vector3D p1p3 = new Vector3D(p3, p1);  // Vector from p3 to p1
            Vector3D p3p4 = new Vector3D(p3, p4);  // Vector from p3 to p4

            // Validate that second line has positive length (non-zero vector)
            if (p3p4.LengthSquared < EPS)
            {
                return false;  // p3 and p4 are same point, no valid line
            }

            Vector3D p1p2 = new Vector3D(p1, p2);  // Vector from p1 to p2

            // Validate that first line has positive length (non-zero vector)
            if (p1p2.LengthSquared < EPS)
            {
                return false;  // p1 and p2 are same point, no valid line
            }

            // d1343 through d4321 are the dot products of the respective vector pairs
            double d1343 = p1p3.X * p3p4.X + p1p3.Y * p3p4.Y + p1p3.Z * p3p4.Z;    // p1p3 · p3p4
            double d4321 = p3p4.X * p1p2.X + p3p4.Y * p1p2.Y + p3p4.Z * p1p2.Z;    // p3p4 · p1p2
            double d1321 = p1p3.X * p1p2.X + p1p3.Y * p1p2.Y + p1p3.Z * p1p2.Z;    // p1p3 · p1p2
            double d4343 = p3p4.X * p3p4.X + p3p4.Y * p3p4.Y + p3p4.Z * p3p4.Z;    // p3p4 · p3p4
            double denom = (p1p2.X * p1p2.X + p1p2.Y * p1p2.Y + p1p2.Z * p1p2.Z) * d4343 - d4321 * d4321;  // denominator of intersection

            // Check for parallel lines - if denominator is near zero, lines are parallel or coincident
            if (Math.Abs(denom) < EPS)
            {
                return false;  // Parallel or coincident lines - no unique intersection
            }

            // Calculate parameter u for first line and t for second line
            double u = (d1343 * d4321 - d1321 * d4343) / denom;
            // d4343 is nonzero here because of the length check above.
            double t = (d1343 + d4321 * u) / d4343;

            // Calculate intersection points on both lines using parametric equations
            resultSegmentPoint1.X = p1.X + u * p1p2.X;  // Point on first line
            resultSegmentPoint1.Y = p1.Y + u * p1p2.Y;
            resultSegmentPoint1.Z = p1.Z + u * p1p2.Z;

            resultSegmentPoint2.X = p3.X + t * p3p4.X;  // Point on second line
            resultSegmentPoint2.Y = p3.Y + t * p3p4.Y;
            resultSegmentPoint2.Z = p3.Z + t * p3p4.Z;

            return true;  // Valid intersection found
        }

        /// <summary>
        /// Cancel and close the path edit.
        /// </summary>
        internal void Cancel()
        {
            if (_valueControl.Visible)
            {
                _valueControl.Cancel();
            }
            if (_forwardBackwardControl.Visible)
            {
                _forwardBackwardControl.Cancel();
            }

            this.PathEditEnd();
        }

        /// <summary>
        /// Accept and save the path edit.
        /// </summary>
        private void BtnPathAccept_Click(object sender, EventArgs e)
        {
            this.SaveChanges();
        }

        /// <summary>
        /// Cancel the path edit.
        /// </summary>
        private void BtnPathCancel_Click(object sender, EventArgs e)
        {
            this.PathEditEnd();
        }

        /// <summary>
        /// Did we select a pair of points?
        /// </summary>
        private bool PrepareActionIndexes()
        {
            int nBetween = this.Points.Count(x => x.Selected);
            if (nBetween < 2)
            {
                return false;
            }
            // When more than two points are selected, only the first and last selected points
            // define the range.
            this._actionFromIndex = this.Points.FindIndex(x => x.Selected);
            this._actionToIndex = this.Points.FindLastIndex(x => x.Selected);
            // This also rejects a state where the count says two or more but both searches find
            // the same index.
            if (this._actionToIndex == this._actionFromIndex)
            {
                return false;
            }
            return true;
        }
    }

}
