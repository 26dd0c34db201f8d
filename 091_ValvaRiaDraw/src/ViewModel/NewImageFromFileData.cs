/*
 * A ribbon button that asks the injected file-selection function for a path. When a path comes
 * back, it loads the image through ImageHandler and passes it to the canvas given as the command
 * parameter.
 */
using System;
using System.Windows;
using TORLATIX.Core.Models.ValvaRiaDraw;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace ValvaRia.Draw.ViewModel
{
    class NewImageFromFileData : ButtonData
    {
        private readonly Func<string> m_selectFileFunc;

        public NewImageFromFileData(Func<string> selectFileFunc)
        {
            m_selectFileFunc = selectFileFunc;
            Command = new DelegateCommand<DrawingCanvas>(CreateNewSymbol);
        }

        private void CreateNewSymbol(DrawingCanvas drawingCanvas)
        {
            var fileName = m_selectFileFunc.Invoke();
            // A null path means nothing was chosen, and the canvas is left untouched.
            if (fileName == null)
            {
                return;
            }

            var img = ImageHandler.GetImage(fileName, false);
            drawingCanvas.CreateImageFromFile(img);
        }
    }
}
