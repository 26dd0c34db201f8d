/*
 * Lets the user edit a plain-text list of remarks stored in one file, with one remark per line.
 * The constructor stores the path, builds a two-column DataTable bound to the grid and fills it
 * from the file, and from then on the grid edits the table directly. The sort-number column
 * accepts only digits, enforced by handlers attached to the grid's editing TextBox. OK writes the
 * rows back in sort-number order, or deletes the file when nothing but whitespace remains; Cancel
 * closes without writing.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;


namespace TORLATIX.App.ValvaRia.VX
{
    public partial class EditObservationRemarksListDialog : Form
    {
        #region Const

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.EditObservationRemarksListDialog";

        #endregion Const


        #region Fields

        private DataTable m_dataTable;

        /// <summary>
        /// Path that is read at start-up and then written or deleted by OK; only the constructor
        /// sets it.
        /// </summary>
        private string m_fileName = "";

        #endregion Fields


        #region Initialize

        public EditObservationRemarksListDialog(string fileName)
        {
            m_fileName = fileName;

            this.Initialize();
        }

        private void Initialize()
        {
            this.InitializeComponent();

            if (!this.DesignMode)
            {
                // Captions are cleared so the buttons show only their images, and the Cancel
                // button becomes the Escape key target.
                this.buttonOK.Text = "";
                this.buttonCancel.Text = "";
                this.CancelButton = buttonCancel;

                this.Text = Translation.Txt(CLASS_NAME, "Caption", "Edit text list");

                // The table must exist and be bound before ShowFileContent, which formats grid
                // column 1 and adds rows to m_dataTable.
                this.InitializeDataTable();
                this.ShowFileContent();

                this.EventHandlersSubscription();
            }
        }

        #endregion


        #region Eventhandling

        private void EventHandlersSubscription(bool subscribe = true)
        {
            if (subscribe)
            {
                grdMain.EditingControlShowing += grdMain_EditingControlShowing;
            }
            else
            {
                grdMain.EditingControlShowing -= grdMain_EditingControlShowing;
            }
        }

        void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the int column, the sort number, gets the digit filter; text cells are edited
            // without it.
            if (grdMain.Columns[grdMain.CurrentCell.ColumnIndex].ValueType != typeof(int))
                return;

            TextBox textBox = e.Control as TextBox;
            if (textBox != null)
            {
                // The grid can hand back the same editing TextBox for later cells, so each handler
                // is removed before it is added, which keeps it from being attached more than
                // once.
                textBox.KeyPress -= new KeyPressEventHandler(TextBoxSortOrder_KeyPress);
                textBox.KeyPress += new KeyPressEventHandler(TextBoxSortOrder_KeyPress);
                textBox.TextChanged -= new EventHandler(TextBoxSortOrder_TextChanged);
                textBox.TextChanged += new EventHandler(TextBoxSortOrder_TextChanged);
            }
        }

        private void TextBoxSortOrder_TextChanged(object sender, EventArgs e)
        {
            int n;
            TextBox txtBox = (TextBox)sender;
            // Any text that is not a whole int is replaced by the text saved in Tag by the last
            // accepted key. This includes an empty box, so deleting the last digit restores the
            // earlier text.
            if (!int.TryParse(txtBox.Text, out n))
            {
                txtBox.Text = Convert.ToString(txtBox.Tag); // resetting value
            }
        }

        private void TextBoxSortOrder_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress fires before the character is inserted, so Tag keeps the text as it was
            // before this key. Any other non-digit, non-control key is rejected.
            if (char.IsNumber(e.KeyChar) || char.IsControl(e.KeyChar))
            {
                ((TextBox)sender).Tag = ((TextBox)sender).Text; // storing last valid value.
            }
            else
            {
                // Setting Handled drops the character before it reaches the TextBox.
                e.Handled = true;
            }
        }
        
        #endregion Eventhandling


        #region Content

        private void InitializeDataTable()
        {
            grdMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            this.m_dataTable = new DataTable();
            // Column order matters: "Text" is index 0 and "#" is index 1, which the grid code
            // below addresses as Columns[1].
            this.m_dataTable.Columns.Add("Text", typeof (string));
            this.m_dataTable.Columns.Add("#", typeof (int));

            // Auto-increment supplies a number for rows the user adds in the grid; rows loaded
            // from the file get their number set explicitly.
            this.m_dataTable.Columns["#"].AutoIncrement = true;
            this.m_dataTable.Columns["#"].AutoIncrementStep = 1;
            this.m_dataTable.Columns["#"].AutoIncrementSeed = 1;

            grdMain.DataSource = this.m_dataTable;

            // Fill mode gives the text column all remaining width, while the number column keeps a
            // fixed 60 pixels.
            grdMain.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            grdMain.Columns[1].Width = 60;
        }

        public static string[] ReadRemarkLines(string fileName)
        {
            // Returns null rather than an empty array when the file is missing, and
            // ShowFileContent treats that as nothing to load.
            if (!File.Exists(fileName))
                return null;

            using (var reader = new StreamReader(fileName))
            {
                // Splits only on the platform newline and drops empty entries, so blank lines
                // vanish: "a\r\n\r\nb" on Windows yields the two remarks "a" and "b".
                return reader.ReadToEnd().Split(new []{Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public void ShowFileContent()
        {
            grdMain.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grdMain.Columns[1].HeaderText = "";
            
            var lines = ReadRemarkLines(m_fileName);
            if (lines == null)
                return;

            int count = 0;
            foreach (var line in lines)
            {
                // Rows are numbered 1, 2, 3 in file order, so saving unchanged data keeps the same
                // order.
                count++;
                DataRow row = m_dataTable.NewRow();
                row.SetField("Text", line);
                row.SetField("#", count);
                m_dataTable.Rows.Add(row);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Rows are sorted by "#", with a null number sorting first. Each text is trimmed, with
            // null becoming empty, and the results are joined by newlines; rows (" b ", 2) and
            // ("a", 1) give "a", a newline, then "b".
            string text = string.Join(Environment.NewLine, m_dataTable.AsEnumerable()
                    .OrderBy(t => t.Field<int?>("#"))
                    .Select(t => (t.Field<string>("Text") ?? string.Empty).Trim()));

            // An all-blank list removes the file instead of leaving an empty one, so a later
            // ReadRemarkLines returns null.
            if (string.IsNullOrWhiteSpace(text))
            {
                File.Delete(m_fileName);
            }
            else
            {
                // append: false overwrites any previous content.
                using (var writer = new StreamWriter(m_fileName, append: false))
                {
                    writer.Write(text);
                }
            }

            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion Content
    }
}
