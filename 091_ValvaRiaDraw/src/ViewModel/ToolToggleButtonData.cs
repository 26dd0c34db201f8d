/*
 * Ribbon button that, when executed with a DrawingCanvas parameter, switches the canvas's active
 * tool to this button's ToolType, which must be assigned before the command runs.
 */
using System.Windows;
using System.Windows.Controls;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    public class ToolToggleButtonData : ButtonData
    {
        #region Construction 

        public ToolToggleButtonData()
            :base()
        {
            Command = new DelegateCommand<DrawingCanvas>(delegate(DrawingCanvas canvas)
                {
                    canvas.Tool = ToolType;
                });
        }

        #endregion

        public ToolType ToolType
        {
            get;
            set;
        }
    }
}
