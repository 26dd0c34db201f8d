using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The pipe graph of the section window (VisualPipe, its PipeNetworkDrawing) on the run's project:
    /// its pane shown, H2 and then H1 selected in the list, what it drew read from its own lists (the observations'
    /// labels with their distances and places, the pipe's shapes); a click on H1's crack label selects that observation
    /// in the window's observation list.
    /// </summary>
    public sealed class PipeGraphGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            Form sections = Window("SectionForm");
            var pipe = (Control)Get(sections, "visualPipeNetwork");
            var graph = (Control)Get(pipe, "pipeGraph");
            Post(() => ((dynamic)Get(sections, "dockManager")).PaneFromControl(pipe).Show());
            object list = Get(sections, "sectionsControl");
            foreach (string key in new[] { "H2", "H1" })
            {
                foreach (object step in Select(list, key)) yield return step;
                string distance = key == "H2" ? "5.5" : "4.5";
                yield return Until("the graph of " + key, () => Labels(graph).Any(l => l.Distance.ToString("0.0#") == distance), 30);
                Note("pipe graph " + key, string.Join("|", Labels(graph).Select(l => l.Distance.ToString("0.00") + " " + l.Text + " @" + l.Top)));
                Note("pipe graph shapes " + key, string.Join(",", ((System.Collections.IEnumerable)Get(graph, "m_drawList")).Cast<object>().Select(s => s.GetType().Name)));
            }
            Shot("pipe-graph");
            // (the section window lies behind the main window's document tabs on this display: the graph is drawn into a picture)
            Drawn(graph, "pipe-graph-drawn");

            // a click on the crack's label (at the middle of its box): the observation list selects it
            dynamic crack = Labels(graph).First(l => l.Text.Contains("BAB"));
            var click = new MouseEventArgs(MouseButtons.Left, 1, crack.ShapeRectangle.X + crack.ShapeRectangle.Width / 2, crack.ShapeRectangle.Y + crack.ShapeRectangle.Height / 2, 0);
            dynamic observations = Get(Get(Get(sections, "observationsControl"), "actionGrid"), "Grid");
            Post(() => Call(graph, "OnMouseClick", click));
            yield return Until("the observation selected", () => observations.Selected.Rows.Count > 0
                && ((dynamic)Get(observations.Selected.Rows[0].ListObject, "DataObject")).OBS_OpCode == "BAB", 10);
            dynamic selected = Get(observations.Selected.Rows[0].ListObject, "DataObject");
            Note("pipe graph click", selected.OBS_OpCode + " at " + selected.OBS_Distance + ", graph distance " + ((dynamic)pipe).GetCurrentDistance());
            Shot("pipe-graph-click");
            Drawn(graph, "pipe-graph-click-drawn");
            Drawn((Control)Get(sections, "observationsControl"), "pipe-graph-click-list");
        }

        /// <summary>The observations' labels the graph drew (its own list), top to bottom.</summary>
        private static List<dynamic> Labels(Control graph) =>
            ((System.Collections.IEnumerable)Get(graph, "m_ObsLabelShapes")).Cast<dynamic>().OrderBy(l => (int)l.Top).ToList();
    }
}
