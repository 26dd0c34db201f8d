/*
 * A DataGridView button cell that can be drawn disabled. The public Enabled flag picks between the
 * stock button with an optional centred bitmap and a hand-drawn disabled button with a greyed
 * bitmap or grey text.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace TORLATIX.ValvaRia.CommonBase.DataGridViewButtonCellExtension
{
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// Only Paint reads this flag, and setting it does not repaint the cell by itself.
        /// </summary>
        public bool Enabled = true;

        public DataGridViewDisableButtonCell()
        { }

        /// <summary>
        /// Enabled is copied onto the clone by hand, so cells the grid creates from this one keep
        /// the same state.
        /// </summary>
        public override object Clone()
        {
            var clone = (DataGridViewDisableButtonCell)base.Clone();
            clone.Enabled = Enabled;
            return clone;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds
                                        , int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText
                                        , DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle
                                        , DataGridViewPaintParts paintParts)
        {
            if (Enabled)
            {
                // For a bitmap value, the tooltip is cleared and string.Empty is passed as the
                // formatted value, so the base draws only the button face. The image is then drawn
                // centred on top; e.g. a 32x32 image in a 100x30 cell at left 10, top 0 lands at
                // left 44, top -1.
                var buttonImage = Value as Bitmap;
                if (buttonImage != null)
                {
                    ToolTipText = "";

                    var imageWidth = buttonImage.Width;
                    var imageHeight = buttonImage.Height;
                    var imageLeft = cellBounds.Left + (cellBounds.Width - imageWidth) / 2;
                    var imageTop = cellBounds.Top + (cellBounds.Height - imageHeight) / 2;

                    base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, string.Empty
                                , errorText, cellStyle, advancedBorderStyle, paintParts);
                    graphics.DrawImage(buttonImage, new Rectangle(imageLeft, imageTop, imageWidth, imageHeight));
                }
                else
                {
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue
                                , errorText, cellStyle, advancedBorderStyle, paintParts);
                }
            }
            else
            {
                // On the disabled path, background and border follow paintParts, but the button
                // face and its content are drawn whatever paintParts asks for.
                if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                {
                    using (var cellBackground = new SolidBrush(cellStyle.BackColor))
                    {
                        graphics.FillRectangle(cellBackground, cellBounds);
                    }
                }
                if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                {
                    PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
                }

                // The button face is shifted by the left and top widths from BorderWidths and
                // shrunk by its right and bottom widths.
                var buttonCellBounds = cellBounds;
                var borderWidths = BorderWidths(advancedBorderStyle);
                buttonCellBounds.X += borderWidths.X;
                buttonCellBounds.Y += borderWidths.Y;
                buttonCellBounds.Height -= borderWidths.Height;
                buttonCellBounds.Width -= borderWidths.Width;

                // draw a disabled button
                ButtonRenderer.DrawButton(graphics, buttonCellBounds, PushButtonState.Disabled);

                // The greyed copy from CreateDisabledImage is disposed right after drawing. Unlike
                // the button face, the image is centred on the full cell bounds.
                var buttonImage = Value as Bitmap;
                if (buttonImage != null)
                {
                    ToolTipText = "";

                    var imageWidth = buttonImage.Width;
                    var imageHeight = buttonImage.Height;
                    var imageLeft = cellBounds.Left + (cellBounds.Width - imageWidth) / 2;
                    var imageTop = cellBounds.Top + (cellBounds.Height - imageHeight) / 2;

                    // mark the image grayed out
                    using (var disabledButtonImage = ToolStripRenderer.CreateDisabledImage(buttonImage))
                    {
                        graphics.DrawImage(disabledButtonImage, new Rectangle(imageLeft, imageTop, imageWidth, imageHeight));
                    }
                }
                else if (FormattedValue is string)
                {
                    // Without an image, the text comes from the FormattedValue property and is
                    // drawn in GrayText with the grid's font over the inset area. A non-string
                    // value leaves the button blank.
                    TextRenderer.DrawText(graphics, (string)FormattedValue, DataGridView.Font,
                                                    buttonCellBounds, SystemColors.GrayText);
                }
            }
        }
    }
}
