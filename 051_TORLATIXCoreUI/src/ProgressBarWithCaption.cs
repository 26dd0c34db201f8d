/*
 * Draws a caption on top of a standard progress bar. After the base control handles each paint
 * message, and unless the style is Marquee, the bar either draws the custom text or the percent
 * complete, centered in black with the default font. DisplayStyle picks which, and any other value
 * draws nothing. Setting CustomText forces a repaint, while a DisplayStyle change shows only at
 * the next paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{

    /// <summary>
    /// Progress bar that draws a percentage or a custom text over the bar
    /// </summary>
    public class ProgressBarWithCaption : ProgressBar
    {
        ProgressBarDisplayText m_DisplayStyle;
        string m_CustomText;
        /// <summary>
        /// Win32 paint message id, watched in WndProc so the text is drawn after the bar.
        /// </summary>
        const int WM_PAINT = 0x000F;
        private System.ComponentModel.IContainer components;

        public ProgressBarWithCaption()
        {
        }

        public ProgressBarDisplayText DisplayStyle
        {
            set { m_DisplayStyle = value; }
            get { return m_DisplayStyle; }
        }

        public string CustomText
        {
            set { m_CustomText = value; Invalidate(); }
            get { return m_CustomText; }
        }

        protected override void WndProc(ref Message m)
        {
            // The base paint must run first, or the bar would be painted over the text.
            base.WndProc(ref m);

            if (Style != ProgressBarStyle.Marquee && m.Msg == WM_PAINT)
            {
                // A range of zero or less gives 0% rather than dividing by zero. Example: Value 30,
                // Minimum 0 and Maximum 120 give 25. Convert.ToInt32 rounds halves to even, so 12.5 becomes
                // 12.
                int percent = this.Maximum > this.Minimum ? Convert.ToInt32((Convert.ToDouble(this.Value - this.Minimum) / Convert.ToDouble(this.Maximum - this.Minimum)) * 100) : 0;
                // Centers a single line in the whole client area; text that is too wide is cut at
                // a word with an ellipsis.
                TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine |
                     TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis;

                // Draws on a Graphics created from the window handle on each paint and disposed
                // right after it.
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    using (var brush = new SolidBrush(this.ForeColor))
                    {
                        switch (this.DisplayStyle)
                        {
                            case ProgressBarDisplayText.CustomText:
                                // The text is always black in the default control font, whatever
                                // ForeColor or Font is set to.
                                TextRenderer.DrawText(g, this.CustomText, Control.DefaultFont,
                                    new Rectangle(0, 0, this.Width, this.Height),
                                    Color.Black, flags);

                                break;
                            case ProgressBarDisplayText.Percentage:
                                TextRenderer.DrawText(g, string.Format("{0}%", percent), Control.DefaultFont,
                                    new Rectangle(0, 0, this.Width, this.Height),
                                    Color.Black, flags);
                                break;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container may never have been created, hence the null check before disposing it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
