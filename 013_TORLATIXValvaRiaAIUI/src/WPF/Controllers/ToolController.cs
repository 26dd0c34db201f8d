/*
 * Drives the defect overlay of the live view. ProcessFrame draws contour frames as translucent
 * polygons on a Canvas, and full frames rebuild the defect list and the water-level text in
 * MainViewModel. Freezing stops ProcessFrame, so a selected defect or the last frame can be shown
 * alone through ShowSingleDefect, ShowAllDefects or Redraw, which reuse _currentFrame or the
 * stored defects. SelectedDefectIndex indexes Model.Defects, with -1 meaning none. The canvas is
 * passed in on each call, and its children are cleared and filled here.
 */
using TORLATIX.ValvaRia.AI.SDK;
using TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.UI.Helpers;
using TORLATIX.ValvaRia.AI.UI.WPF.Model;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TORLATIX.ValvaRia.AI.UI.WPF.Controllers
{
    public class ToolController
    {
        /// <summary>
        /// Time of the last drawn contour frame. MinValue makes the first full frame see a huge
        /// delay and clear the canvas.
        /// </summary>
        public DateTime _lastcontourFrame = DateTime.MinValue;
        /// <summary>
        /// Last frame that ProcessFrame accepted in live mode, of any type. Redraw and
        /// ShowAllDefects draw from it after a freeze.
        /// </summary>
        public FrameContext _currentFrame;

        public AIConnector Connector { get; private set; }
        public MainViewModel Model { get; private set; }
        /// <summary>
        /// -1 means no selection. As an int the property starts at 0 until ResetSelectedIndex runs.
        /// </summary>
        public int SelectedDefectIndex { get; private set; }

        public bool DrawPolygons { get; set; } = true;
        public FrameResult WaterLevelDefect { get; set; }
        public ToolController()
        {
            Model = new MainViewModel();
        }

        public void Init(AIConnector connector)
        {
            Connector = connector;
        }

        public void ResetSelectedIndex()
        {
            SelectedDefectIndex = -1;
        }

        /// <summary>
        /// An out-of-range index returns null and leaves the previous selection in place.
        /// </summary>
        public Defect SelectDefect(int index)
        {
            if (index > -1 && index < Model.Defects.Count)
            {
                SelectedDefectIndex = index;
                return Model.Defects[index];
            }

            return null;
        }

        public bool HasDefectSelected
        {
            get { return SelectedDefectIndex > -1; }
        }

        /// <summary>
        /// Hides the panels and clears the water-level text, but keeps the defects and the live or
        /// frozen mode.
        /// </summary>
        public void Reset()
        {
            Model.ShowParameters = false;
            Model.ShowInfo = false;

            Model.WaterLevel = "";
            GC.Collect();
        }

        public void Close()
        { }

        /// <summary>
        /// Clears once and then adds every result's polygons, so the canvas shows exactly this
        /// frame. A null frame leaves the canvas untouched.
        /// </summary>
        private void UpdatePolygons(FrameContext frame, Canvas canvas)
        {
            if (frame == null)
                return;

            canvas.Children.Clear();

            foreach (FrameResult result in frame.Results)
            {
                UpdatePolygons(result, canvas);
            }
        }
        /// <summary>
        /// The two icon flags are always set opposite to each other, mirroring DrawPolygons.
        /// </summary>
        public void UpdatePolygonIcon()
        {
            if (DrawPolygons)
            {
                Model.ShowPolygonIcon = true;
                Model.ShowNoPolygonIcon = false;
            }
            else
            {
                Model.ShowPolygonIcon = false;
                Model.ShowNoPolygonIcon = true;
            }
            
        }

        private void UpdatePolygons(FrameResult result, Canvas canvas)
        {
            if (result.Polygons == null)
                return;
            // With drawing off nothing is added, but callers have already cleared, so the canvas
            // ends up empty.
            if (!DrawPolygons)
                return;

            foreach (Polygon polygon in result.Polygons)
            {
                var p = new System.Windows.Shapes.Polygon();

                p.Fill = TORLATIX.ValvaRia.AI.UI.Helpers.ColorHelper.GetColor(result.Attributes.Obs_class);
                p.Stroke = System.Windows.Media.Brushes.Black;
                p.StrokeThickness = 1;
                p.Opacity = 0.6;

                p.Points = new System.Windows.Media.PointCollection();

                // Each vertex is the midpoint of two consecutive points, giving one vertex fewer
                // than the input. For (0,0),(0.5,0),(0.5,0.5) the midpoints are (0.25,0) and
                // (0.5,0.25).
                for (int i = 0; i < polygon.Points.Count - 1; i++)
                {
                    var p1 = polygon.Points[i];
                    var p2 = polygon.Points[i + 1];

                    var x = (p1.X + p2.X) * 0.5f;
                    var y = (p1.Y + p2.Y) * 0.5f;

                    // Coordinates are read as fractions of the canvas and truncated. On a 200x100
                    // canvas, (0.5,0.25) becomes (100,25). Before layout ActualWidth is 0, so
                    // every vertex collapses to the origin.
                    p.Points.Add(new Point((int)(x * canvas.ActualWidth), (int)(y * canvas.ActualHeight)));
                }

                canvas.Children.Add(p);
            }
        }

        public void Freeze()
        {
            Model.ToolMode = MainViewModel.Mode.FREEZE;
        }

        public void UnFreeze()
        {
            Model.ToolMode = MainViewModel.Mode.LIVE;
        }

        public bool IsFrozen
        {
            get
            {
                return (Model.ToolMode == MainViewModel.Mode.FREEZE);
            }
        }

        public void Redraw(Canvas canvas)
        {
            if (_currentFrame != null)
                UpdatePolygons(_currentFrame, canvas);
        }

        public void ShowAllDefects(Canvas canvas)
        {
            // This clear matters when _currentFrame is null, because UpdatePolygons then returns
            // without touching the canvas.
            canvas.Children.Clear();
            Model.ShowParameters = false;
            UpdatePolygons(_currentFrame, canvas);
        }

        public void SelectedDefect(Canvas canvas)
        {
            if (SelectedDefectIndex > -1 && SelectedDefectIndex < Model.Defects.Count)
                ShowSingleDefect(Model.Defects[SelectedDefectIndex], canvas);
        }

        public Defect GetSelectedDefect()
        {
            if (SelectedDefectIndex > -1 && SelectedDefectIndex < Model.Defects.Count)
                return Model.Defects[SelectedDefectIndex];

            return null;
        }

        /// <summary>
        /// Freezing keeps the next live frame from replacing this single-defect view. defect.Result
        /// must be set.
        /// </summary>
        public void ShowSingleDefect(Defect defect, Canvas canvas)
        {
            canvas.Children.Clear();
            UpdatePolygons(defect.Result, canvas);
            ShowParameters(defect.Result);
            Model.ToolMode = MainViewModel.Mode.FREEZE;
        }

        /// <summary>
        /// Ignored unless live. Full frames refresh the codes and clear stale contours; contour
        /// frames redraw polygons.
        /// </summary>
        public void ProcessFrame(FrameContext frame, Canvas canvas)
        {
            if (Model.ToolMode != MainViewModel.Mode.LIVE)
                return;

            Model.ShowParameters = false;

            switch (frame.Type)
            {
                case FrameContext.FrameType.FULL:
                    {
                        CheckLastContourFrame(canvas);
                        UpdateCodes(frame);

                        break;
                    }

                case FrameContext.FrameType.CONTOUR:
                    {
                        UpdatePolygons(frame, canvas);
                        _lastcontourFrame = DateTime.Now;

                        break;
                    }
            }

            // Frame types other than FULL and CONTOUR change nothing else but still become the
            // current frame.
            _currentFrame = frame;
        }

        private void CheckLastContourFrame(Canvas canvas)
        {
            var delay = (DateTime.Now - _lastcontourFrame).TotalMilliseconds;

            // A contour drawn at t survives a full frame at t+100 ms, but one at t+150 ms clears
            // it.
            if (delay > 120)
                canvas.Children.Clear();
        }

        /// <summary>
        /// Rebuilds the parameter list from scratch, and the panel shows only if at least one
        /// parameter exists.
        /// </summary>
        public void ShowParameters(FrameResult result)
        {
            Model.Parameters.Clear();
            Model.ShowParameters = false;

            if (result.Attributes.Parameters == null)
                return;

            foreach (IParameter parameter in result.Attributes.Parameters.Values)
                Model.Parameters.Add(new Parameter(parameter));

            Model.ShowParameters = (Model.Parameters.Count > 0);
        }

        private void UpdateCodes(FrameContext frame)
        {
            if (frame == null)
                return;

            if (frame.Results == null)
                return;

            // The list is rebuilt each full frame, so a kept SelectedDefectIndex may now point at
            // a different defect or past the end.
            Model.Defects.Clear();

            foreach (FrameResult result in frame.Results)
            {
                // Water-level results feed the water-level text and never enter the defect list.
                if (result.Attributes.IsWaterLevel && result.Attributes.Parameters != null)
                {
                    var waterlvl = result.Attributes.Parameters[PARAMETER_TYPE.LEVEL];

                    Model.WaterLevel = string.Format("{0} {1}", waterlvl.Value(), XAMLHelpers.Translator.GetParameterUnit(waterlvl.Type));

                    // Keeps the last result whose level converted to an int above zero. A later
                    // zero level does not clear it.
                    if ((int)waterlvl.Value() > 0)
                        WaterLevelDefect = result;

                }
                else
                {
                    var defect = new WPF.Model.Defect();

                    defect.Result = result;
                    defect.Color = ColorHelper.GetColor(result.Attributes.Obs_class);

                    Model.Defects.Add(defect);
                }
            }
        }

        public void ShowResults()
        {
            // Hiding the results also hides the parameter panel.
            Model.ShowResults = !Model.ShowResults;

            if (!Model.ShowResults)
                Model.ShowParameters = false;
        }
    }
}
