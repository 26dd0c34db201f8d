using System.Collections.Generic;
using System.Linq;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core.Commands
{
    /// <summary>Undoes and redoes a change of the drawing order: the shapes are put back in the order of before or after.</summary>
    internal class CommandChangeOrder : CommandBase
    {
        private readonly List<int> m_orderBefore;
        private List<int> m_orderAfter;

        public CommandChangeOrder(DrawingCanvas drawingCanvas)
        {
            m_orderBefore = GetOrder(drawingCanvas);
        }

        public void NewState(DrawingCanvas drawingCanvas)
        {
            m_orderAfter = GetOrder(drawingCanvas);
        }

        public override void Undo(DrawingCanvas drawingCanvas)
        {
            SetOrder(drawingCanvas, m_orderBefore);
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            SetOrder(drawingCanvas, m_orderAfter);
        }

        private static List<int> GetOrder(DrawingCanvas drawingCanvas)
        {
            return drawingCanvas.GraphicsList.Cast<GraphicsBase>().Select(g => g.Id).ToList();
        }

        private static void SetOrder(DrawingCanvas drawingCanvas, List<int> order)
        {
            var graphics = drawingCanvas.GraphicsList.Cast<GraphicsBase>().ToList();
            drawingCanvas.GraphicsList.Clear();
            foreach (int id in order)
            {
                GraphicsBase g = graphics.FirstOrDefault(x => x.Id == id);
                if (g != null)
                    drawingCanvas.GraphicsList.Add(g);
            }
            drawingCanvas.RefreshClip();
        }
    }
}
