using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Button that closes its dialog with OK.
    /// </summary>
    public class ButtonOK : Button
    {
        public ButtonOK()
        {
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Button that closes its dialog with Cancel.
    /// </summary>
    public class ButtonCancel : Button
    {
        public ButtonCancel()
        {
            DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>
    /// Button of the observation entry that puts the observation text on the video's OSD (the dialog handles its click).
    /// </summary>
    public class ButtonTextToOSD : Button
    {
    }

    /// <summary>
    /// Split container whose splitter bar is drawn in SplitterColor.
    /// </summary>
    public class AdvancedSplitter : SplitContainer
    {
        private Color _splitterColor = SystemColors.Control;

        public Color SplitterColor
        {
            get { return _splitterColor; }
            set
            {
                _splitterColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var brush = new SolidBrush(_splitterColor))
                e.Graphics.FillRectangle(brush, SplitterRectangle);
        }
    }
}
