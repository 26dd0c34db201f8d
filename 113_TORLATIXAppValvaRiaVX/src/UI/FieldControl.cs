/*
 * Provides a WinForms slot that accepts a field dragged from a DataGridView cell and shows the
 * field's name on a bordered label. It keeps the field's key (StoredObject), FieldType and
 * DataType, and raises NewFieldDrop with that key. The FieldType and DataType setters recolour the
 * label from the current label text, so text must be set before them. State round-trips through
 * PropertiesFieldControl via CreateSerializedObject and ApplySettings. A context menu creates or
 * renames a placeholder field that gets a fresh GUID key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using Template = TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public partial class FieldControl : UserControl
    {
        #region Private variables

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.FieldControl";

        /// <summary>
        /// Backing fields so that both setters can call ChangeColor after each assignment.
        /// </summary>
        private FieldType _fieldType;
        private Template.TemplateColumnDataType _dataType;

        #endregion

        #region Public events

        public delegate void NewFieldDropEventHandler(object sender, NewFieldEventArgs e);

        /// <summary>
        /// Raised after a successful drop or placeholder entry, carrying the stored key as the
        /// event's Name.
        /// </summary>
        public event NewFieldDropEventHandler NewFieldDrop;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the stored object.
        /// </summary>
        public string StoredObject
        {
            get; set;
        }

        public FieldType FieldType
        {
            get
            {
                return _fieldType;
            }
            set
            {
                _fieldType = value;
                ChangeColor();
            }
        }

        public Template.TemplateColumnDataType DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                _dataType = value;
                ChangeColor();
            }
        }

        /// <summary>
        /// Forwards to the checkbox, which the designer creates hidden, so the value is kept even
        /// while it cannot be seen.
        /// </summary>
        public bool Checked
        {
            get
            {
                return CheckBox.Checked;
            }
            set
            {
                CheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Informs if the excel cell contains something.
        /// </summary>
        public bool IsFilled
        {
            get
            {
                return !String.IsNullOrEmpty(Label.Text);
            }
        }

        public Label Label
        {
            get
            {
                return lblField;
            }
        }

        public CheckBox CheckBox
        {
            get
            {
                return chbCheck;
            }
        }

        public int Index
        {
            get; set;
        }

        #endregion

        #region Constructors

        public FieldControl()
        {
            InitializeComponent();
            toolTip.SetToolTip(CheckBox, Translation.Tip(CLASS_NAME, "fieldControl_CheckToSortTip", "Check to sort"));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Picks a background and text colour from FieldType. Types not listed, such as None, keep
        /// the white defaults. Both colours apply only while the label has text; an empty label is
        /// forced to white on white. For example, a Placeholder with text "Total" gets a yellow
        /// background and black text.
        /// </summary>
        public void ChangeColor()
        {
            Color color = Color.White;
            Color colorText = Color.White;

            switch (FieldType)
            {
                case FieldType.Section:
                case FieldType.Node:
                    color = Color.FromArgb(6, 169, 193);
                    break;
                case FieldType.SectionInspection:
                case FieldType.NodeInspection:
                    color = Color.Black;
                    break;
                case FieldType.SectionObservation:
                case FieldType.SectionObservationMedia:
                case FieldType.NodeObservation:
                    color = Color.FromArgb(228, 27, 20);
                    break;
                case FieldType.SectionStatistic:
                case FieldType.NodeStatistic:
                    color = Color.Green;
                    break;
                #region Unstructured fields
                case FieldType.Placeholder:
                    color = Color.Yellow;
                    colorText = Color.Black;
                    break;
                #endregion
                #region Miscellaneous
                case FieldType.NodePart:
                case FieldType.NodeEntry:
                    color = Color.LightGreen;
                    colorText = Color.Black;
                    break;
                    #endregion
            }

            Label.BackColor = Label.Text != String.Empty ? color : Color.White;
            Label.ForeColor = Label.Text != String.Empty ? colorText : Color.White;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears the text first, so the FieldType and DataType setters that follow repaint the
        /// label white.
        /// </summary>
        public void Clear()
        {
            Label.Text = string.Empty;
            StoredObject = null;
            FieldType = FieldType.None;
            DataType = Template.TemplateColumnDataType.Unknown;
            // set the tool-tip text.
            toolTip.SetToolTip(Label, string.Empty);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Null-conditional invoke, so a drop with no subscribers does nothing.
        /// </summary>
        protected void OnNewFieldDrop(NewFieldEventArgs e)
        {
            NewFieldDrop?.Invoke(this, e);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Accepts only DataGridViewTextBoxCell data. A FieldControl dragged from another slot's
        /// MouseDown is therefore refused here.
        /// </summary>
        private void lblField_DragEnter(object sender, DragEventArgs e)
        {
            // If the data being dragged is a cell (type DataGridViewTextBoxCell) then
            // allow the data to be dropped - else do not allow the drop
            if (e.Data.GetDataPresent(typeof(DataGridViewTextBoxCell)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        public PropertiesFieldControl CreateSerializedObject()
        {
            return new PropertiesFieldControl(this);
        }

        /// <summary>
        /// Sets Label.Text before FieldType and DataType because their setters call ChangeColor,
        /// which reads the text. Index is not restored here.
        /// </summary>
        public void ApplySettings(PropertiesFieldControl settings)
        {
            Checked = settings.Checked;
            StoredObject = settings.StoredObject;
            Label.Text = settings.Text;
            FieldType = settings.FieldType;
            DataType = settings.DataTypeNew;
            RefreshToolTip();
        }

        /// <summary>
        /// Shows the text with the key in brackets, e.g. "Depth (abc)". A null StoredObject leaves
        /// empty brackets.
        /// </summary>
        public void RefreshToolTip()
        {
            string toolTipText = $"{Label.Text} ({StoredObject})";

            // set the tool-tip text.
            toolTip.SetToolTip(Label, toolTipText);
        }

        /// <summary>
        /// Perform the drag-and-drop.
        /// </summary>
        public void PerformDragDrop(DataGridViewTextBoxCell item)
        {
            // Text is assigned first so the later setters colour the label. A null cell Value or a
            // Tag that is not a FieldObject throws here.
            Label.Text = item.Value.ToString();
            toolTip.SetToolTip(Label, item.ToolTipText);
            FieldObject itemObj = (FieldObject)item.Tag;
            FieldType = itemObj.FieldType;
            StoredObject = itemObj.StoredObject;
            DataType = itemObj.DataType;
            // A null key is sent to listeners as an empty string.
            var key = StoredObject ?? string.Empty;
            OnNewFieldDrop(new NewFieldEventArgs(key));
        }

        private void lblField_DragDrop(object sender, DragEventArgs e)
        {
            // call the control's drag-and-drop code
            if (e.Data.GetDataPresent(typeof(DataGridViewTextBoxCell)))
            {
                PerformDragDrop((DataGridViewTextBoxCell)e.Data.GetData(typeof(DataGridViewTextBoxCell)));
            }
        }

        /// <summary>
        /// Only a left-button press on a filled slot starts a drag, and it passes this whole
        /// control as the drag data.
        /// </summary>
        private void lblField_MouseDown(object sender, MouseEventArgs e)
        {
            if (string.IsNullOrEmpty(Label.Text) || e.Button != MouseButtons.Left) return;
            Label.DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void lblField_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Accepts the dialog only on OK with non-empty input. The slot is then fully cleared and
        /// refilled as a Placeholder with a new GUID key. Renaming an existing placeholder also
        /// replaces its key.
        /// </summary>
        private void addPlaceholderMenuItem_Click(object sender, EventArgs e)
        {
            using (BaseInputBox form = new BaseInputBox())
            {
                DialogResult result = form.ShowDialog(Translation.Txt(CLASS_NAME, "fieldControl_PlaceholderMessage", "Enter a name for the placeholder:"), TORLATIXCommon.Application.Title, string.Empty, Label.Text);
                if (result != DialogResult.OK) return;
                if (string.IsNullOrEmpty(form.Input)) return;
                Clear();
                Label.Text = form.Input;
                StoredObject = Guid.NewGuid().ToString();
                FieldType = FieldType.Placeholder;
                OnNewFieldDrop(new NewFieldEventArgs(StoredObject));
            }
        }

        /// <summary>
        /// Switches the single menu item's caption between edit and add, depending on whether the
        /// slot already holds a placeholder.
        /// </summary>
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (FieldType == FieldType.Placeholder)
            {
                addPlaceholderMenuItem.Text = Translation.Txt(CLASS_NAME, "fieldControl_EditPlaceholderMenuItem", "Edit placeholder");
                return;
            }

            addPlaceholderMenuItem.Text = Translation.Txt(CLASS_NAME, "fieldControl_AddPlaceholderMenuItem", "Add placeholder");
        }

        #endregion
    }
}
