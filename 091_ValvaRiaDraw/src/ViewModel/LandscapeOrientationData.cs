/*
 * Ribbon button whose command takes the canvas passed as its parameter and switches it to
 * landscape through HelperFunctions, passing true.
 */
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    class LandscapeOrientationData : ButtonData
    {
        public LandscapeOrientationData() : base()
        {
            Command = new DelegateCommand<DrawingCanvas>(SetOrientationToLandscape);
        }

        private void SetOrientationToLandscape(DrawingCanvas canvas)
        {
            HelperFunctions.SetOrientationToLandscape(canvas, true);
        }
    }
}
