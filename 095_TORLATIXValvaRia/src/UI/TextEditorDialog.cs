/*
 * Modal editor for one text value, plain or RTF, whose result is read from NewText after the
 * dialog closes. The constructor loads the text and shows the formatting tools only in RTF mode.
 * OK checks the RTF length against MaxLength, stores the text and closes; any close without an OK
 * result puts the original back into NewText.
 */
using TORLATIX.Core;
using TORLATIX.Core.Additional;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Drawing;
using System.Windows.Forms;
using static TORLATIX.Core.CoreLib;

namespace TORLATIX.ValvaRia.UI
{
    public partial class TextEditorDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.TextEditorDialog";
        /// <summary>
        /// Original text, restored into NewText when the dialog closes without OK.
        /// </summary>
        private readonly string m_oldValue;

        public int MaxLength
        {
            get => TextEditor.MaxLength;
            set => TextEditor.MaxLength = value;
        }

        /// <summary>
        /// Initialized dialog window.
        /// </summary>
        public TextEditorDialog() : this($"({TORLATIXCommon.Application.Title})", "", false)
        {
        }

        /// <summary>
        /// Initialized dialog window.
        /// </summary>
        public TextEditorDialog(string title, string currentText, bool isRtf = false)
        {
            IsRtf = isRtf;
            //コンポーネント初期化
            InitializeComponent();
            //タイトル
            this.Text = title;
            m_oldValue = currentText;
            if (IsRtf)
            {
                //テキストエディター作成
                TextEditor.RichText = currentText;
                TextEditor.ToolsVisible = true;
            }
            else
            {
                //テキストエディター作成
                TextEditor.Text = currentText;
                TextEditor.ToolsVisible = false;
            }

            Icon = VxIconProvider.GetIcon();
        }

        /// <summary>
        /// Initialized dialog window.
        /// </summary>
        public TextEditorDialog(string title, UltraGrid grid, bool isRtf = false) : this($"{grid.ActiveCell.Column.Header.Caption} {title}", grid.ActiveCell.Value.ToString(), isRtf)
        {
            // The chained constructor has already read grid.ActiveCell, so the grid needs an
            // active cell with a non-null value; here the editor takes that column's MaxLength.
            SetStyleFromGrid(grid);
        }

        private void SetStyleFromGrid(UltraGrid grid)
        {
            TextEditor.MaxLength = grid.ActiveCell.Column.MaxLength;
        }

        /// <summary>
        /// [Accept] button click.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // A MaxLength of zero or less skips the check. Only RTF is measured, markup included:
            // with MaxLength 100, RTF of 150 characters is refused even if its visible text is
            // short.
            if (MaxLength > 0)
            {
                if (IsRtf && TextEditor.RichText.Length > MaxLength)
                {
                    MessageBox.Show(Translation.Txt(CLASS_NAME, "RTF_TextIsToLong",
                        "The entered text is too long.\nInvisible characters responsible for text formatting are also counted.\nThere are {0} characters. Please shorten field data to {1} before continuing.",
                        TextEditor.RichText.Length,MaxLength));
                    // Clearing DialogResult keeps the form open despite the OK button's result, so
                    // the user can shorten the text.
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            NewText = IsRtf ? TextEditor.RichText : TextEditor.Text;
            Close();
        }

        /// <summary>
        /// [Cancel] button click.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Focus on text editor after show dialog event.
        /// </summary>
        private void TextEditorDialog_Shown(object sender, EventArgs e)
        {
            TextEditor.Focus();
            // Puts the caret after the last visible character; Text is used because RTF markup
            // takes no caret positions.
            TextEditor.SelectionStart = TextEditor.Text.Length;
        }

        /// <summary>
        /// 変更されたテキスト
        /// </summary>
        public string NewText { get; set; }

        public bool IsRtf { get; set; }
        private void TextEditorDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Covers Cancel and closing by the window frame alike, so NewText never keeps an edit
            // that was not accepted.
            if (DialogResult != DialogResult.OK)
            {
                NewText = m_oldValue;
            }
        }


    }
}
