/*
 * A UserControl that combines a text box for input, an action button and an icon panel. It raises
 * the inner button's click and mouse events as its own, so a handler on this control's Click
 * reacts to the button. The Text property reads and writes the button caption, while
 * TextBoxValueText reads and writes the text box content. Active chooses which of the two icons
 * fills the panel. OnPaint adds a gray border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace TORLATIX.MiraRio.UI
{
    internal partial class ctlCamControlPanelDataField : UserControl
    {

        public ctlCamControlPanelDataField()
        {
            InitializeComponent();
            m_active = true;
        }

        #region public functions

        public void SetIconActive(Image image)
        {
            m_imageIconActive = image;
            updateIcons();
        }

        public void SetIconInactive(Image image)
        {
            m_imageIconInactive = image;
            updateIcons();
        }

        public Boolean Active { get { return m_active; } set { m_active = value; updateIcons(); } }

        private void updateIcons()
        {
            if (m_active)
            {
                panelIcon.BackgroundImage = m_imageIconActive;
            }
            else
            {
                panelIcon.BackgroundImage = m_imageIconInactive;
            }
        }

        public String TextBoxValueText { get { return textBoxValue.Text; } 
            // Update repaints the text box at once instead of waiting for the next paint cycle.
            set { textBoxValue.Text = value; textBoxValue.Update(); } }

        /// <summary>
        /// Text is redirected to the button caption, so assigning Text labels the button and leaves
        /// the text box alone.
        /// </summary>
        public override String Text { get { return buttonAction.Text; }  set { buttonAction.Text = value;  } }
        #endregion



        private void buttonAction_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void buttonAction_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void buttonAction_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void buttonAction_Click(object sender, EventArgs e)
        {
            // OnClick raises this control's own Click event, so its subscribers run whenever the
            // inner button is clicked.
            this.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is 1 pixel on each side, gray with alpha 160 of 255, so it is partly
            // transparent. It is drawn after the base paint so that it lies on top.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
               Color.FromArgb(160, 160, 160, 160), 1, ButtonBorderStyle.Solid,
               Color.FromArgb(160, 160, 160, 160), 1, ButtonBorderStyle.Solid,
               Color.FromArgb(160, 160, 160, 160), 1, ButtonBorderStyle.Solid,
               Color.FromArgb(160, 160, 160, 160), 1, ButtonBorderStyle.Solid);
        }
    }
}
