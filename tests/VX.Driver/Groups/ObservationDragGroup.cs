using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The section window's observation list, H1 current: a photo file dragged from the file manager over an observation
    /// row (the drag-over the list gets from the desktop; its rows may be dragged within it only).
    /// </summary>
    public sealed class ObservationDragGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 30);
            Form sections = Window("SectionForm");
            foreach (object step in ChooseSections(sections, "H1")) yield return step;
            var grid = (Control)((dynamic)Get(sections, "observationsControl")).Grid;
            yield return Until("H1's observations listed", () => ((dynamic)grid).Rows.Count > 1, 20);
            string photo = Path.Combine(Path.GetTempPath(), "dragged-photo.jpg");
            bool answered = false;
            Post(() =>
            {
                // (the grid shows its rows in a DataGridView)
                var view = (DataGridView)Get(grid, "_view");
                Rectangle row = view.GetRowDisplayRectangle(1, false);
                Point over = view.PointToScreen(new Point(row.X + row.Width / 2, row.Y + row.Height / 2));
                var drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { photo }), 0, over.X, over.Y, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link, DragDropEffects.Copy);
                try
                {
                    typeof(Control).GetMethod("OnDragOver", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { drag });
                    Note("file dragged over observations", drag.Effect.ToString());
                }
                catch (TargetInvocationException ex)
                {
                    Note("file dragged over observations", ex.InnerException.GetType().Name);
                }
                answered = true;
            });
            yield return Until("the drag answered", () => answered, 10);
        }
    }
}
