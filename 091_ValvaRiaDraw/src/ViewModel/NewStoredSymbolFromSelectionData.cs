/*
 * Turns the current canvas selection into a new user symbol. It prompts for a name, clones the
 * selection, and renders a 32-pixel preview from a copy. It then appends a UserSymbolSettings with
 * a project-language translation to the application's symbol collection. The command is enabled
 * only while a canvas is given and that canvas reports it can build a symbol from its selection.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    class NewStoredSymbolFromSelectionData : ButtonData
    {
        private const int SYMBOL_IMAGE_SIZE = 32;

        private readonly Func<string, string, string, string> m_getInputFunc;

        public NewStoredSymbolFromSelectionData(Func<string, string, string, string> getInputFunc)
        {
            if (getInputFunc == null)
                throw new ArgumentNullException("getInputFunc");
            m_getInputFunc = getInputFunc;

            Command = new DelegateCommand<DrawingCanvas>(CreateNewSymbol,
                canvas => canvas != null && canvas.CanCreateSymbolFromCurrentSelection());
        }

        private void CreateNewSymbol(DrawingCanvas drawingCanvas)
        {
            var newSymbolName = m_getInputFunc.Invoke(Translations.MessageProvideNewSymbolName,
                Translations.CaptionProvideNewSymbolName, Translations.NewSymbolName);
            // Null or empty input, as from a dismissed prompt, stops here before the canvas is
            // touched.
            if (string.IsNullOrEmpty(newSymbolName))
                return;

            var symbolClone = drawingCanvas.CreateSymbolFromCurrentSelection();
            if (symbolClone == null)
                return;

            // The preview uses its own copy rebuilt from serialized data, because
            // CreateSymbolImage deselects it and draws into it. The stored SymbolData comes from a
            // second serialization.
            var propertiesClone = symbolClone.CreateSerializedObject().CreateGraphics();
            var image = CreateSymbolImage(propertiesClone);

            var symbol = new UserSymbolSettings()
            {
                SymbolName = newSymbolName,
                SymbolData = symbolClone.CreateSerializedObject(),
                SymbolImage = image,
                UserTranslations = new HashSet<TORLATIX.ValvaRia.Draw.Common.UserTranslation>()
            };
            symbol.UserTranslations.Add(new TORLATIX.ValvaRia.Draw.Common.UserTranslation(){ LanguageKey = Config.ProjectLanguage, Text = newSymbolName });

            // Adding raises CollectionChanged, which rebuilds the existing-symbol buttons once
            // ViewModelData has created them.
            ViewModelData.Settings.UserSymbolCollection.Add(symbol);
        }

        private BitmapSource CreateSymbolImage(GraphicsBase symbolClone)
        {
            var bounds = symbolClone.GetSelectionRectangle();
            using (var dc = symbolClone.RenderOpen())
            {
                // Shifts drawing so the top-left of the selection bounds falls at the bitmap
                // origin. Without the shift, a shape away from (0,0) would render partly or wholly
                // outside the bitmap.
                dc.PushTransform(new TranslateTransform(-1*bounds.Left, -1*bounds.Top));

                symbolClone.IsSelected = false;
                symbolClone.Draw(dc);

                dc.Pop();
            }

            // The casts truncate the bounds: 120.7 by 40.2 gives a 120 by 40 bitmap. At 96 DPI,
            // one pixel equals one device-independent unit.
            var img = new RenderTargetBitmap((int) bounds.Width, (int) bounds.Height, 96, 96, PixelFormats.Pbgra32);
            img.Render(symbolClone);

            return CreateResizedImage(img, SYMBOL_IMAGE_SIZE);
        }

        private BitmapSource CreateResizedImage(BitmapSource source, int size)
        {
            int width = size;
            int height = size;
            // Fits the longer side to size and scales the other. At size 32, a 200x100 source
            // gives ratio 2 and 32x16, a 50x100 source gives 16x32, and a square takes the else
            // branch as 32x32. The image sits at the top-left of a size-by-size bitmap, and the
            // rest stays transparent.
            double ratio = source.PixelWidth / (double)source.PixelHeight;
            if (ratio > 1)
                height = (int)(width / ratio);
            else
                width = (int)(size * ratio);

            Rect imageRect = new Rect(0, 0, width, height);

            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawImage(source, imageRect);
            }

            RenderTargetBitmap rsizedBmp = new RenderTargetBitmap(size, size, 96, 96, PixelFormats.Pbgra32);
            rsizedBmp.Render(visual);
            return rsizedBmp;
        }
    }
}
