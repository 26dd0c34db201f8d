/*
 * Lists network keys in a details view and returns the chosen key code through SelectedKey when OK
 * is pressed. The constructor loads the translated texts first, then copies the key dictionary and
 * the local host name, and only then builds the columns and rows, because that step depends on all
 * of this state. Each dictionary value is split on '|' into a type, a host and a service, which
 * become one row of key, location text, service and host text. Clicking a column header sorts the
 * rows by that column's text. OK takes the selected row, or failing that the first row, before
 * passing control to the base form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORLATIX.Net.UI
{
    /// <summary>
    /// Select Network key
    /// </summary>
    public class KeySelectionForm : NotificationForm
    {
        #region Declarations
        private const string GuiName = "TORLATIX.Net.UI.KeySelectionForm";
        /// <summary>
        /// Empty until OK is pressed, and it stays empty if the list has no rows.
        /// </summary>
        private string selKey;
        /// <summary>
        /// Maps a key code to a "type|host|service" string; this is a private copy of the
        /// constructor's dictionary.
        /// </summary>
        private Dictionary<String, String> keylistCodes;

        public string SelectedKey { get => selKey; set => selKey = value; }

        /// <summary>
        /// Compared against the upper-cased host part of each value to detect the local machine.
        /// </summary>
        private string strHostName = string.Empty;
        private string strKey = string.Empty;
        /// <summary>
        /// Translated texts filled in by InitGUI and used as column headers and cell values.
        /// </summary>
        private string strLocation = string.Empty;
        private string strService = string.Empty;
        private string strHost = string.Empty;
        private string strLocalLM = string.Empty;
        private string strNetLM = string.Empty;
        private string strNetLHost = string.Empty;
        private string strLocalhost = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private ListView listView;

        #endregion


        public KeySelectionForm(Dictionary<String, String> keys, string localhostname)
        {
            InitializeComponent();
            // Must come before GUIInitKeyView, which reads the translated header and cell texts.
            InitGUI();

            // Because this is a copy, later changes to the caller's dictionary do not alter the
            // rows.
            keylistCodes = new Dictionary<string, string>(keys);
            strHostName = localhostname;
            selKey = string.Empty;

            GUIInitKeyView();
        }

        #region Private methods
        private void KeySelectionForm_Load(System.Object sender, System.EventArgs e)
        {
        }


        private void InitGUI()
        {
            Text = NetTranslation.Txt(GuiName, "Title.Window");

            strKey = NetTranslation.Txt(GuiName, "Key.Code");
            strLocation = NetTranslation.Txt(GuiName, "Key.Location");
            strService = NetTranslation.Txt(GuiName, "Label.Service");
            strHost = NetTranslation.Txt(GuiName, "Label.Host");

            strNetLM = NetTranslation.Txt(GuiName, "Local.ServiceNetwork");
            strLocalLM = NetTranslation.Txt(GuiName, "Local.ServiceLocal");
            strNetLHost = NetTranslation.Txt(GuiName, "Local.HostNetwork");
            strLocalhost = NetTranslation.Txt(GuiName, "Local.Host");
        }

        private void GUIInitKeyView()
        {
            listView.Sorting = System.Windows.Forms.SortOrder.None;
            listView.View = System.Windows.Forms.View.Details;
            listView.LabelEdit = false;
            listView.AllowColumnReorder = true;
            listView.CheckBoxes = false;
            listView.FullRowSelect = true;
            listView.GridLines = true;
            listView.MultiSelect = false;
            listView.HideSelection = false;
            listView.HeaderStyle = ColumnHeaderStyle.Clickable;

            // Initialize Columns
            int listColumnWidth = (listView.Width - 10) / 4;
            // Four equal columns share the list width minus 10 pixels; with the designer width of
            // 638 each column is (638 - 10) / 4 = 157 pixels.
            listView.Columns.Add(strKey, listColumnWidth, System.Windows.Forms.HorizontalAlignment.Left);
            listView.Columns.Add(strLocation, listColumnWidth, System.Windows.Forms.HorizontalAlignment.Left);
            listView.Columns.Add(strService, listColumnWidth, System.Windows.Forms.HorizontalAlignment.Left);
            listView.Columns.Add(strHost, listColumnWidth, System.Windows.Forms.HorizontalAlignment.Left);

            listView.SuspendLayout();

            if (keylistCodes.Count == 0)
            {
                // With no keys layout is resumed and the method returns here, so no column
                // sorter is wired and no row is selected.
                listView.ResumeLayout();
                return;
            }

            string strT, strL;
            foreach (KeyValuePair<String, String> useract in keylistCodes)
            {
                strT = string.Empty;
                strL = string.Empty;
                // Index 0 is the key type, 1 the host and 2 the service. For example,
                // "NETLM|srv01|svc" gives location strNetLM, service "svc" and host strNetLHost +
                // " (srv01)".
                string[] strvalue = useract.Value.Split(new char[] { '|' });
                // Any type other than LM or NETLM leaves the location cell empty.
                switch (strvalue[0])
                {
                    case "LM":
                        strT = strLocalLM;
                        break;
                    case "NETLM":
                        strT = strNetLM;
                        break;
                }

                // The host part is upper-cased before an ordinal comparison, so it matches the
                // local name only when that name was passed in upper case; "localhost" matches in
                // any case.
                if (strvalue[1].ToUpperInvariant().Equals(strHostName) || strvalue[1].Equals("localhost", StringComparison.OrdinalIgnoreCase))
                {
                    strL = strLocalhost;
                }
                else
                {
                    strL = strNetLHost + " (" + strvalue[1] + ")";
                }

                // The cell order matches the header order: key, location, service, host.
                var viewItem = new ListViewItem(new string[] { useract.Key, strT, strvalue[2], strL });
                listView.Items.Add(viewItem);
            }

            // Hooked up only when there are rows.
            listView.ColumnClick += new ColumnClickEventHandler(ListView_ColumnClick);

            if (listView.Items.Count > 0)
            {
                // Pre-selecting the first row lets OK return a key even if the user clicks
                // nothing.
                listView.Items[0].Selected = true;
            }

            listView.Focus();
            listView.ResumeLayout();
        }

        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Assigning a sorter makes the list sort at once. Every click sorts ascending by the
            // clicked column, with no toggle to descending.
            this.listView.ListViewItemSorter = new KeyColumnComparer(e.Column);
        }

        protected override void ButtonOKClicked(EventArgs e)
        {
            ListView.SelectedListViewItemCollection selectedItems = listView.SelectedItems;
            if (selectedItems.Count > 0)
            {
                // The first subitem holds the dictionary key, as set when the row was built.
                selKey = selectedItems[0].SubItems[0].Text;
            }
            else if (listView.Items.Count > 0)
            {
                // Items[0].Text is the first column, so this is the key of the top row in the
                // current sort order.
                selKey = listView.Items[0].Text;
            }
            // Called after selKey is set so the base handling sees the final choice.
            base.ButtonOKClicked(e);
        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region SampleSortclassForListView
        /// <summary>
        /// Compares two rows by the text of one column using String.Compare, which is
        /// culture-sensitive and case-sensitive; the parameterless constructor sorts by the key
        /// column.
        /// </summary>
        private class KeyColumnComparer : System.Collections.IComparer
        {
            private int col;
            public KeyColumnComparer()
            {
                col = 0;
            }

            public KeyColumnComparer(int column)
            {
                col = column;
            }

            public int Compare(object x, object y)
            {

                return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeySelectionForm));
            listView = new ListView();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Location = new System.Drawing.Point(550, 20);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 220);
            this.panel1.Size = new System.Drawing.Size(663, 86);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(listView);
            this.panel2.Size = new System.Drawing.Size(663, 220);
            this.panel2.Controls.SetChildIndex(listView, 0);
            this.panel2.Controls.SetChildIndex(labelRemarks, 0);
            this.panel2.Controls.SetChildIndex(labelTitle, 0);
            //
            // listView
            //
            listView.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            listView.HideSelection = false;
            listView.Location = new System.Drawing.Point(12, 122);
            listView.Name = "listView";
            listView.Size = new System.Drawing.Size(638, 92);
            listView.TabIndex = 1;
            listView.UseCompatibleStateImageBehavior = false;
            listView.View = System.Windows.Forms.View.Details;
            // 
            // KeySelectionForm
            // 
            AcceptButton = this.buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(663, 306);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new System.Drawing.Size(525, 334);
            Name = "KeySelectionForm";
            Text = "KeySelectionForm";
            Load += new System.EventHandler(KeySelectionForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}
