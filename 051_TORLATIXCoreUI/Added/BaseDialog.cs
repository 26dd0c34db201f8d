using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// How a BaseDialog is shown; the derived dialogs read the modes they know (several combine as flags).
    /// </summary>
    [Flags]
    public enum ShowMode
    {
        Default = 0,
        Common = 0x1,
        Modal = 0x2,
        Modally = Modal,
        Dialog = 0x4,
        AsDialog = Dialog,
        _Dialog = Dialog,
        SHOW_MODAL_WAIT = 0x8,
        OkButton = 0x10,
        OK_CANCEL = 0x20,
        Select = 0x40,
        Delete = 0x80,
        DELETE_MODE = Delete,
        DATABASE = 0x100,
        ON_CANCEL_START_NONE = 0x200,
        GradeRating = 0x400,
        ParamRating = 0x800,
        TemplateAction = 0x1000,
        AllowChangeExportTargetDb = 0x2000,
    }

    /// <summary>
    /// Which presets a BaseDialog applies before it is shown.
    /// </summary>
    public enum PresetMode
    {
        NONE = 0,
        None = NONE,
        _Preset,
        Common,
        Interface,
        MAXIMIZE,
        Readonly,
        AsViewOnly,
        ApplyPresetsAndSave,
        CheckEdit,
        CheckSaved,
        FillForm,
        SelectPreset,
        LastConnection,
        CambioDatos,
        Exception,
        SensitiveDefault,
        SensitiveConfig,
        SensitiveProperty,
    }

    /// <summary>
    /// Title strip (of a BaseDialog, or placed on its own): a bold title, the remarks below it and a logo at the right.
    /// </summary>
    public class TopPanel : UserControl
    {
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(SystemFonts.DialogFont.FontFamily, 11f, FontStyle.Bold) };
        private readonly Label _remarks = new Label { Dock = DockStyle.Fill };
        private readonly PictureBox _logo = new PictureBox { Dock = DockStyle.Right, Width = 56, SizeMode = PictureBoxSizeMode.CenterImage };

        public TopPanel()
        {
            BackColor = Color.White;
            Controls.Add(_remarks);
            Controls.Add(_title);
            Controls.Add(_logo);
        }

        public string Title { get { return _title.Text; } set { _title.Text = value; } }

        public string Remarks { get { return _remarks.Text; } set { _remarks.Text = value; } }

        public Image Logo { get { return _logo.Image; } set { _logo.Image = value; } }
    }

    /// <summary>Whether the dialogs play their notice sounds (the [Program] PlaySound setting; any value but No plays).</summary>
    public enum PlaySound
    {
        No = 0,
        Yes = 1
    }

    /// <summary>
    /// Button strip of a BaseDialog: two free buttons (S1, S2, hidden until shown) at the left, Help, OK and Cancel at the right.
    /// </summary>
    public class BaseDialogBottomPanel : UserControl
    {
        public BaseDialogBottomPanel()
        {
            // sized before the buttons, so the buttons anchored to its bottom and right edges keep their places
            Size = new Size(400, 50);
            S1Button = NewButton("S1", AnchorStyles.Bottom | AnchorStyles.Left, 10);
            S2Button = NewButton("S2", AnchorStyles.Bottom | AnchorStyles.Left, 100);
            HelpButton = NewButton("Help", AnchorStyles.Bottom | AnchorStyles.Right, -270);
            OKButton = NewButton("OK", AnchorStyles.Bottom | AnchorStyles.Right, -180);
            CancelButton = NewButton("Cancel", AnchorStyles.Bottom | AnchorStyles.Right, -90);
            // The free buttons show only when a dialog shows them (Button2Visible).
            S1Button.Visible = false;
            S2Button.Visible = false;
            OKButton.DialogResult = DialogResult.OK;
            CancelButton.DialogResult = DialogResult.Cancel;
        }

        public Button S1Button { get; }
        public Button S2Button { get; }
        public Button HelpButton { get; }
        public Button OKButton { get; }
        public Button CancelButton { get; }

        private Button NewButton(string text, AnchorStyles anchor, int left)
        {
            var button = new Button { Text = text, Anchor = anchor, Size = new Size(80, 28), Top = 11 };
            button.Left = left >= 0 ? left : Width + left;
            Controls.Add(button);
            return button;
        }
    }

    /// <summary>
    /// Base of the product's dialogs: title strip (topPanel), content (midPanel) and button strip (bottomPanel).
    /// OK and Cancel close with their DialogResult after the overridable click handlers ran; the timer calls timer_Tick.
    /// </summary>
    public class BaseDialog : Form
    {
        protected TopPanel topPanel;
        protected Panel midPanel;
        protected BaseDialogBottomPanel bottomPanel;
        protected Timer timer;
        protected ShowMode m_showMode;
        protected PresetMode m_presetMode;
        protected BaseConfig m_config;
        /// <summary>Shows the derived dialogs' input errors beside their fields.</summary>
        protected ErrorProvider errorProvider;
        /// <summary>The program's sound setting ([Program] PlaySound): not No plays the dialogs' notices.</summary>
        protected PlaySound m_playSound;
        /// <summary>Set by the derived dialogs while they fill their fields; their change handlers skip meanwhile.</summary>
        protected bool m_onLoad;
        /// <summary>The tool tips the derived dialogs set on their buttons.</summary>
        protected ToolTip toolTip = new ToolTip();
        /// <summary>The folder, file and colour choosers the derived dialogs open.</summary>
        protected FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
        protected OpenFileDialog openFileDialog = new OpenFileDialog();
        protected ColorDialog colorDialog = new ColorDialog();

        public BaseDialog()
        {
            m_playSound = (PlaySound)(BaseConfig.Instance?.GetFirstInt(BaseConfig.SEC_PROGRAM, "PlaySound", 0) ?? 0);
            errorProvider = new ErrorProvider { ContainerControl = this };
            topPanel = new TopPanel { Name = "topPanel", Dock = DockStyle.Top, Height = 80 };
            midPanel = new Panel { Name = "midPanel", Dock = DockStyle.Fill };
            bottomPanel = new BaseDialogBottomPanel { Name = "bottomPanel", Dock = DockStyle.Bottom };
            timer = new Timer();
            timer.Tick += (s, e) => timer_Tick(s, e);
            bottomPanel.S1Button.Click += (s, e) => bottomPanel_Button1_Click(s, e);
            bottomPanel.S2Button.Click += (s, e) => bottomPanel_Button2_Click(s, e);
            bottomPanel.OKButton.Click += (s, e) => bottomPanel_ButtonOK_Click(s, e);
            bottomPanel.CancelButton.Click += (s, e) => bottomPanel_ButtonCancel_Click(s, e);
            SuspendLayout();
            Controls.Add(midPanel);
            Controls.Add(bottomPanel);
            Controls.Add(topPanel);
            AcceptButton = bottomPanel.OKButton;
            CancelButton = bottomPanel.CancelButton;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        public BaseDialog(string title) : this()
        {
            Title = title;
        }

        [Browsable(false)]
        public string Title { get { return Text; } set { Text = value; } }

        public string TopTitle { get { return topPanel.Title; } set { topPanel.Title = value; } }
        public string TopRemarks { get { return topPanel.Remarks; } set { topPanel.Remarks = value; } }
        public Image TopLogo { get { return topPanel.Logo; } set { topPanel.Logo = value; } }

        public bool TopPanelVisible { get { return topPanel.Visible; } set { topPanel.Visible = value; } }
        public bool MidPanelVisible { get { return midPanel.Visible; } set { midPanel.Visible = value; } }
        public bool BottomPanelVisible { get { return bottomPanel.Visible; } set { bottomPanel.Visible = value; } }
        public bool ButtonOKVisible { get { return bottomPanel.OKButton.Visible; } set { bottomPanel.OKButton.Visible = value; } }
        public bool ButtonCancelVisible { get { return bottomPanel.CancelButton.Visible; } set { bottomPanel.CancelButton.Visible = value; } }
        public bool ButtonHelpVisible { get { return bottomPanel.HelpButton.Visible; } set { bottomPanel.HelpButton.Visible = value; } }
        public string ButtonOKText { get { return bottomPanel.OKButton.Text; } set { bottomPanel.OKButton.Text = value; } }
        public string ButtonCancelText { get { return bottomPanel.CancelButton.Text; } set { bottomPanel.CancelButton.Text = value; } }
        public Image ButtonOKImage { get { return bottomPanel.OKButton.Image; } set { bottomPanel.OKButton.Image = value; } }
        public Image ButtonCancelImage { get { return bottomPanel.CancelButton.Image; } set { bottomPanel.CancelButton.Image = value; } }
        public Image ButtonHelpImage { get { return bottomPanel.HelpButton.Image; } set { bottomPanel.HelpButton.Image = value; } }
        public string Button1Text { get { return bottomPanel.S1Button.Text; } set { bottomPanel.S1Button.Text = value; } }
        public Image Button1Image { get { return bottomPanel.S1Button.Image; } set { bottomPanel.S1Button.Image = value; } }
        public string Button2Text { get { return bottomPanel.S2Button.Text; } set { bottomPanel.S2Button.Text = value; } }
        public Image Button2Image { get { return bottomPanel.S2Button.Image; } set { bottomPanel.S2Button.Image = value; } }
        public bool Button2Visible { get { return bottomPanel.S2Button.Visible; } set { bottomPanel.S2Button.Visible = value; } }

        /// <summary>
        /// Keeps the modes and settings for the derived dialog, maximizes for PresetMode.MAXIMIZE and shows the dialog modally.
        /// </summary>
        public virtual DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;
            if (presetMode == PresetMode.MAXIMIZE)
                WindowState = FormWindowState.Maximized;
            return ShowDialog();
        }

        public void StartTimer(int interval)
        {
            timer.Interval = interval;
            timer.Start();
        }

        public void StopTimer()
        {
            timer.Stop();
        }

        protected virtual void timer_Tick(object sender, EventArgs e)
        {
            StopTimer();
        }

        protected virtual void bottomPanel_Button1_Click(object sender, EventArgs e) { }
        protected virtual void bottomPanel_Button2_Click(object sender, EventArgs e) { }
        protected virtual void bottomPanel_ButtonOK_Click(object sender, EventArgs e) { }
        protected virtual void bottomPanel_ButtonCancel_Click(object sender, EventArgs e) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
                toolTip.Dispose();
                folderBrowserDialog.Dispose();
                openFileDialog.Dispose();
                colorDialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
