using System;
using System.Linq;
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

        /// <summary>
        /// The buttons of the button bar in their order: those anchored left stand from the left edge, those anchored
        /// right from the right edge, each group in this order; inserting a button puts it at that place in the bar.
        /// </summary>
        protected System.Collections.ObjectModel.Collection<Control> AllDialogButtons => _allDialogButtons;
        private DialogButtonList _allDialogButtons;
        private int _gripPadding;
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
            _allDialogButtons.Remove(button);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            int index = 0;
            while (index < _allDialogButtons.Count && (_allDialogButtons[index].Anchor & AnchorStyles.Left) != 0)
                index++;
            _allDialogButtons.Insert(index, button);
        }

        /// <summary>
        /// For a sizable dialog: the content's error icons are drawn inside their controls' right edge, so that
        /// controls stretched to the dialog's border keep them visible, and the button bar leaves room for the size grip.
        /// </summary>
        protected void SetIconPaddingForSizableDialog()
        {
            if (FormBorderStyle != FormBorderStyle.Sizable && FormBorderStyle != FormBorderStyle.SizableToolWindow)
                return;
            // the error provider adds its icons to the same parent: the controls taken before it does
            foreach (Control control in panelContent.Controls.Cast<Control>().ToList())
                errorProvider.SetIconPadding(control, -errorProvider.Icon.Width - 2);
            _gripPadding = SystemInformation.VerticalScrollBarWidth;
            LayoutButtons();
        }

        /// <summary>Places the visible buttons of the bar in the order of AllDialogButtons.</summary>
        private void LayoutButtons()
        {
            int left = 8, right = panelBottom.ClientSize.Width - 8 - _gripPadding;
            foreach (var button in _allDialogButtons)
            {
                if (!button.Visible && button.Parent == panelBottom && panelBottom.Visible)
                    continue;
                int top = Math.Max(0, panelBottom.ClientSize.Height - button.Height - 4);
                if ((button.Anchor & AnchorStyles.Right) != 0 && (button.Anchor & AnchorStyles.Left) == 0)
                    continue;
                button.Location = new Point(left, top);
                left += button.Width + 6;
            }
            for (int i = _allDialogButtons.Count - 1; i >= 0; i--)
            {
                var button = _allDialogButtons[i];
                if ((!button.Visible && panelBottom.Visible) || (button.Anchor & AnchorStyles.Right) == 0 || (button.Anchor & AnchorStyles.Left) != 0)
                    continue;
                right -= button.Width;
                button.Location = new Point(right, Math.Max(0, panelBottom.ClientSize.Height - button.Height - 4));
                right -= 6;
            }
        }

        /// <summary>The bar's buttons; adding one puts it into the bar, and the bar is laid out anew.</summary>
        private class DialogButtonList : System.Collections.ObjectModel.Collection<Control>
        {
            private readonly DialogBase _dialog;

            public DialogButtonList(DialogBase dialog) { _dialog = dialog; }

            protected override void InsertItem(int index, Control item)
            {
                base.InsertItem(index, item);
                if (item.Parent != _dialog.panelBottom)
                {
                    item.Parent?.Controls.Remove(item);
                    _dialog.panelBottom.Controls.Add(item);
                }
                item.VisibleChanged -= _dialog.OnButtonVisibleChanged;
                item.VisibleChanged += _dialog.OnButtonVisibleChanged;
                _dialog.LayoutButtons();
            }

            protected override void RemoveItem(int index)
            {
                this[index].VisibleChanged -= _dialog.OnButtonVisibleChanged;
                base.RemoveItem(index);
                _dialog.LayoutButtons();
            }
        }

        private void OnButtonVisibleChanged(object sender, EventArgs e) => LayoutButtons();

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
            panelBottom.Controls.Add(lblDsc);
            _allDialogButtons = new DialogButtonList(this);
            foreach (var button in new Control[] { cmdOpenFile, cmdSave, cmdDelete, cmdHelp, cmdOk, cmdCancel })
                _allDialogButtons.Add(button);
            panelBottom.Layout += (s, e) => LayoutButtons();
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
