/*
 * A UserControl around a single Button that acts either as a plain button or as a two-state
 * toggle. Each setter of a text, icon, toggle mode or State calls updateIcons. That method picks
 * the inner button's image and caption from the active flag, the current state and the toggle
 * mode. A click raises OnClickAction1 when State is true or the control is not a toggle, otherwise
 * OnClickAction2, and then flips State. A toggle therefore alternates between the two events,
 * starting with the first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace TORLATIX.MiraRio.UI
{
    partial class ctlCamControlPanelButton : UserControl
    {
        private Boolean m_isToggleButton;
        private Boolean m_state;
        private Boolean m_active;
        private String m_text1;
        private String m_text2;
        private Image m_imageIconActive1;
        private Image m_imageIconActive2;
        private Image m_imageIconInactive;

        public ctlCamControlPanelButton()
        {
            InitializeComponent();
            m_active = true;
            // State starts true, so a new toggle first shows text 1 and icon 1, and its first
            // click raises OnClickAction1.
            m_state = true;
        }

        #region public functions

        // If a set icon function is called, and we are on the "off" stage of the
        // toggle button, we do not update the image
        private void updateIcons()
        {
            if (m_active)
            {
                if (m_state || !m_isToggleButton)
                {
                    buttonAction.Image = m_imageIconActive1;
                    buttonAction.Text = m_text1;
                }
                else
                {
                    buttonAction.Image = m_imageIconActive2;
                    buttonAction.Text = m_text2;
                }
            }
            else
            {
                // In the inactive state only the image changes; the caption keeps whichever text
                // was shown last.
                buttonAction.Image = m_imageIconInactive;
            }
        }

        public event EventHandler OnClickAction1;
        public event EventHandler OnClickAction2;

        public Boolean ToggleButton { get { return m_isToggleButton; } set { m_isToggleButton = value; updateIcons(); } }

        public Boolean State { get { return m_state; } set { m_state = value; updateIcons(); } }

        public String ButtonText1 { get { return m_text1; } set { m_text1 = value; updateIcons(); } }

        public String ButtonText2 { get { return m_text2; } set { m_text2 = value; updateIcons(); } }

        public void SetIcon1Active(Image image)
        {
            m_imageIconActive1 = image;
            updateIcons();
        }

        public void SetIcon2Active(Image image)
        {
            m_imageIconActive2 = image;
            updateIcons();
        }

        public void SetIconInactive(Image image)
        {
            m_imageIconInactive = image;
            updateIcons();
        }

        #endregion















        private void buttonAction_Click(object sender, EventArgs e)
        {
            if (State || !m_isToggleButton){
                // With no subscriber, the click still flips State below but triggers no action.
                if (OnClickAction1 != null) OnClickAction1(sender, e);
            }
            else{
                if (OnClickAction2 != null) OnClickAction2(sender, e);
            }
            // The flip goes through the State setter, so the caption and icon are redrawn right
            // away. Plain buttons flip too, but they keep showing text 1 because updateIcons
            // ignores State when the control is not a toggle.
            State = ! State;
        }
    }
}
