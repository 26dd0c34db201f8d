/*
 * Undo record for setting a page background; Undo clears the image and the page's background flag,
 * while Redo does nothing.
 */
using System.Windows.Controls;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw.Core.Commands
{
    class CommandChangeBackground : CommandBase
    {
        #region Fields
        /// <summary>
        /// Image control and page are held by reference, so Undo acts on the same objects that were
        /// passed in.
        /// </summary>
        private Image _image;
        private DrawPage _page;
        #endregion //Fields
        #region Constructors
        public CommandChangeBackground(Image image, DrawPage page)
        {
            _image = image;
            _page = page;
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
        }

        public override void Undo(DrawingCanvas drawingCanvas)
        {
            _image.Source = null;
            _page.HasBackground = false;
        }
        #endregion //Constructor
    }
}
