/*
 * Lets the user pick which catalog columns to show, and remembers the choice as a string with one
 * '1' or '0' for each listed column. The ShowDialog overload fills the checklist from CheckedItems
 * and skips M_FullKey; closing the form rewrites CheckedItems from the boxes. A caller therefore
 * sets CheckedItems, shows the dialog, then reads it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.CONTENT_EDITORS;

namespace TORLATIX.ValvaRia.APPS.GAEB
{
    /// <summary>
    /// Summary description for WorkOrderMiniEditorOptions.
    /// </summary>
    public class WorkOrderMiniEditorOptions : System.Windows.Forms.Form
    {
        #region [ === LOCALIZATION === ]
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.GAEB.WorkOrderMiniEditorOptions";
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.CheckedListBox checkedFields;

        #region [ === CTOR & DTOR === ]

        public WorkOrderMiniEditorOptions()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Icon = VxIconProvider.GetIcon();
            this.Text = Translation.Txt(CLASS_NAME, "txtTitle", "Show/hide fields");
        }

        #endregion

        /// <summary>
        /// Overload of ShowDialog taking the column list; owner must be a Form, since it is cast to
        /// one to place the dialog 50 pixels right of and below the owner's location.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, List<TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn> methodCols)
        {
            // The list is rebuilt on each call, so the check states come only from CheckedItems.
            checkedFields.Items.Clear();
            if (methodCols != null)
            {
                foreach (TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn col in methodCols)
                {
                    if (col.Name != "M_FullKey")
                    {
                        checkedFields.Items.Add(col.Caption);
                        // The character at the new item's position decides its state: with
                        // CheckedItems "101" and three listed columns, the first and third are
                        // checked. Columns beyond the string's length stay unchecked.
                        if (!String.IsNullOrEmpty(m_checkedItems) && checkedFields.Items.Count <= m_checkedItems.Length)
                        {
                            if (m_checkedItems[checkedFields.Items.Count - 1] == '1')
                            {
                                checkedFields.SetItemChecked(checkedFields.Items.Count - 1, true);
                            }
                        }
                    }
                }
            }

            // set initial location of form at the top-left position of the parent form
            this.Location = new Point(((Form)owner).Location.X + 50, ((Form)owner).Location.Y + 50);

            return base.ShowDialog(owner);
        }

        private void WorkOrderMiniEditorOptions_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every close, including the title-bar close button, rebuilds CheckedItems and reports OK.
        /// </summary>
        private void WorkOrderMiniEditorOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_checkedItems = "";
            for (int i = 0; i < checkedFields.Items.Count; i++)
            {
                if (checkedFields.GetItemChecked(i))
                {
                    m_checkedItems += "1";
                }
                else
                {
                    m_checkedItems += "0";
                }
            }

            // Set during closing, this value becomes the result ShowDialog returns.
            this.DialogResult = DialogResult.OK;
        }

        // -----------------------------------------

        private string m_checkedItems = "";

        /// <summary>
        /// Positional flag string read and written around ShowDialog; it is replaced, not merged,
        /// when the form closes.
        /// </summary>
        public string CheckedItems
        {
            get { return m_checkedItems; }
            set { m_checkedItems = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path releases the designer container.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedFields = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // checkedFields
            // 
            this.checkedFields.CheckOnClick = true;
            this.checkedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedFields.FormattingEnabled = true;
            this.checkedFields.Location = new System.Drawing.Point(0, 0);
            this.checkedFields.Name = "checkedFields";
            this.checkedFields.Size = new System.Drawing.Size(284, 261);
            this.checkedFields.TabIndex = 0;
            // 
            // WorkOrderMiniEditorOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.checkedFields);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "WorkOrderMiniEditorOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "WorkOrderMiniEditorOptions";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkOrderMiniEditorOptions_FormClosing);
            this.Load += new System.EventHandler(this.WorkOrderMiniEditorOptions_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
