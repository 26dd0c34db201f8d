using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Base of the modal dialogs: a content panel above a button bar with OK, Cancel, Delete,
    /// Help, Open file and Save buttons. OK answers OK and Cancel answers Cancel; derived dialogs
    /// hide the buttons they do not use and fill the content panel.
    /// </summary>
    public class DialogBase : Form
    {
        protected Panel panelContent;
        protected Panel panelBottom;
        protected ButtonBase cmdOk;
        protected ButtonBase cmdCancel;
        protected ButtonBase cmdDelete;
        protected ButtonBase cmdHelp;
        protected ButtonBase cmdOpenFile;
        protected ButtonBase cmdSave;
        /// <summary>Shows the derived dialogs' input errors beside their fields.</summary>
        protected ErrorProvider errorProvider;
        /// <summary>A description the dialog shows in the button bar, beside the buttons (empty and hidden unless set).</summary>
        protected Label lblDsc;

        public DialogBase()
        {
            errorProvider = new ErrorProvider { ContainerControl = this };
            InitializeComponent();
        }

        /// <summary>
        /// The dialog's title, shown in its caption bar.
        /// </summary>
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        private int _addedFunctionButtonsRight = 8;
        private bool _movingEnabled;
        private Point _moveStart;

        /// <summary>
        /// The dialog can be moved by dragging its content or button bar with the left mouse button.
        /// </summary>
        public bool MovingEnabled
        {
            get { return _movingEnabled; }
            set
            {
                if (_movingEnabled == value)
                    return;
                _movingEnabled = value;
                foreach (var part in new Control[] { this, panelContent, panelBottom })
                {
                    if (value)
                    {
                        part.MouseDown += OnMoveMouseDown;
                        part.MouseMove += OnMoveMouseMove;
                    }
                    else
                    {
                        part.MouseDown -= OnMoveMouseDown;
                        part.MouseMove -= OnMoveMouseMove;
                    }
                }
            }
        }

        private void OnMoveMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                _moveStart = Cursor.Position;
        }

        private void OnMoveMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            var now = Cursor.Position;
            Location = new Point(Location.X + now.X - _moveStart.X, Location.Y + now.Y - _moveStart.Y);
            _moveStart = now;
        }

        /// <summary>
        /// Puts one of the dialog's own buttons into the button bar, at the left, after the ones added before.
        /// </summary>
        protected void AddFunctionButton(Control button)
        {
            if (button == null)
                return;
            int left = _addedFunctionButtonsRight;
            _addedFunctionButtonsRight = left + button.Width + 6;
            button.Parent?.Controls.Remove(button);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button.Location = new Point(left, Math.Max(0, panelBottom.ClientSize.Height - button.Height - 4));
            panelBottom.Controls.Add(button);
            button.BringToFront();
        }

        /// <summary>
        /// Hides (true) or shows (false) the Delete, Help, Open file and Save buttons, leaving OK and Cancel.
        /// </summary>
        protected void HideFunctionButtons(bool hide = true)
        {
            cmdDelete.Visible = !hide;
            cmdHelp.Visible = !hide;
            cmdOpenFile.Visible = !hide;
            cmdSave.Visible = !hide;
        }

        private void InitializeComponent()
        {
            panelContent = new Panel { Name = "panelContent", Dock = DockStyle.Fill };
            panelBottom = new Panel { Name = "panelBottom", Dock = DockStyle.Bottom, Height = 50 };
            cmdOk = NewButton("cmdOk", ButtonBase.FunctionType.OkButton, AnchorStyles.Bottom | AnchorStyles.Right);
            cmdCancel = NewButton("cmdCancel", ButtonBase.FunctionType.CancelButton, AnchorStyles.Bottom | AnchorStyles.Right);
            cmdDelete = NewButton("cmdDelete", ButtonBase.FunctionType.DeleteButton, AnchorStyles.Bottom | AnchorStyles.Left);
            cmdHelp = NewButton("cmdHelp", ButtonBase.FunctionType.HelpButton, AnchorStyles.Bottom | AnchorStyles.Left);
            cmdOpenFile = NewButton("cmdOpenFile", ButtonBase.FunctionType.OpenButton, AnchorStyles.Bottom | AnchorStyles.Left);
            cmdSave = NewButton("cmdSave", ButtonBase.FunctionType.SaveButton, AnchorStyles.Bottom | AnchorStyles.Left);
            lblDsc = new Label { Name = "lblDsc", AutoSize = false, Visible = false, TextAlign = ContentAlignment.MiddleLeft, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom, Location = new Point(8, 4), Size = new Size(240, 42) };
            panelBottom.Controls.AddRange(new Control[] { cmdOpenFile, cmdSave, cmdDelete, cmdHelp, cmdOk, cmdCancel, lblDsc });
            SuspendLayout();
            ClientSize = new Size(400, 300);
            Controls.Add(panelContent);
            Controls.Add(panelBottom);
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private static ButtonBase NewButton(string name, ButtonBase.FunctionType function, AnchorStyles anchor)
        {
            return new ButtonBase
            {
                Name = name,
                Function = function,
                Anchor = anchor,
                Size = new Size(50, 42),
            };
        }
    }
}
