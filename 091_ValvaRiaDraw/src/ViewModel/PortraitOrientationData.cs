/*
 * Ribbon button whose command takes the canvas passed as its parameter and switches it to portrait
 * through HelperFunctions, passing true.
 */
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    class PortraitOrientationData : ButtonData
    {
        public PortraitOrientationData() : base()
        {
            Command = new DelegateCommand<DrawingCanvas>(SetOrientationToPortrait);
        }

        private void SetOrientationToPortrait(DrawingCanvas canvas)
        {
            HelperFunctions.SetOrientationToPortrait(canvas, true);
        }
    }
}
