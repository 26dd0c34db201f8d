/*
 * Form for building a mapping from catalog field elements. The constructor wires a presenter to
 * this view and hands the grid to a view service, which fills it when Show is called with the
 * catalog name and optional template id. A left-button press on a non-empty grid cell starts a
 * drag carrying that cell. The flow panel holds between 4 and 16 element controls, the trash panel
 * clears a control dropped on it, and Save hands the work to the presenter before closing.
 */
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.AdvancedMapping;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.UI.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    public partial class AdvancedMappingView : Form, IAdvancedMappingView
    {
        private AdvancedMappingPresenter m_presenter;
        private AdvancedMappingViewService m_service;
        private string m_catalogName;
        private Guid? m_templateId;
        /// <summary>
        /// Lower bound for btnRemove; it matches the four element controls the designer creates.
        /// </summary>
        private const int MIN_FIELDS_CUNT = 4;
        private const int MAX_FIELDS_COUNT = 16;
        private bool m_isDisposed;
        /// <summary>
        /// Kept as a delegate so Field reads the view model's property at the moment it is asked,
        /// not when Show ran; it stays null until Show, so Field returns null before then.
        /// </summary>
        private Func<MiraculixField> MiraculixField { get; set; }

        public AdvancedMappingView(string catalogName, string title, Guid? templateId = null)
        {
            InitializeComponent();

            this.m_catalogName = catalogName;
            this.m_templateId = templateId;

            this.Icon = VxIconProvider.GetIcon();

            m_service = new AdvancedMappingViewService(this.dataGridElements);

            m_presenter = new AdvancedMappingPresenter(this, new AdvancedMappingService());
            this.Text = title;
        }

        public MiraculixField Field
        {
            get { return this.MiraculixField?.Invoke(); }
        }

        /// <summary>
        /// Laden der Elemente
        /// </summary>
        public void Show(AdvancedMappingViewModel viewModel)
        {
            MiraculixField = () => viewModel.MiraculixField;

            m_service.LoadMappingElements(this.m_catalogName, m_templateId);
        }

        public List<MappingElement> ReturnMappingElementList()
        {
            // One element per control in panel order; Cast throws if the panel ever holds a
            // control of another type.
            return this.flowLayoutPanel.Controls.Cast<CatalogFieldElementControl>().Select(x => x.Element).ToList();
        }

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dataGridView = sender as DataGridView;

            // A negative row or column index is a header hit. Only a left-button press starts a drag.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left)
                return;

            var selectedCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (selectedCell.Value == null)
                return;

            // The cell itself is the drag payload, offered as either copy or move.
            dataGridView.DoDragDrop(selectedCell, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void panelRemove_DragDrop(object sender, DragEventArgs e)
        {
            // Only element controls can be trashed; a dragged grid cell carries a DataGridViewCell
            // and is ignored here.
            if (!e.Data.GetDataPresent(typeof(CatalogFieldElementControl)))
                return;

            var selectedCatalogFieldElement = e.Data.GetData(typeof(CatalogFieldElementControl)) as CatalogFieldElementControl;

            if (selectedCatalogFieldElement == null)
                return;

            selectedCatalogFieldElement.Clear();
        }

        private void panelRemove_DragOver(object sender, DragEventArgs e)
        {
            // Move is shown for any data, so the cursor signals a drop even for payloads DragDrop
            // then ignores.
            e.Effect = DragDropEffects.Move;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears the contents of every control but keeps their number.
            foreach (var control in this.flowLayoutPanel.Controls.OfType<CatalogFieldElementControl>())
            {
                control.Clear();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Example: with 16 controls the click does nothing; with 15 a 16th empty control is
            // appended at the end.
            if (flowLayoutPanel.Controls.Count >= MAX_FIELDS_COUNT)
                return;

            var newCatalogFieldControl = new CatalogFieldElementControl();

            flowLayoutPanel.Controls.Add(newCatalogFieldControl);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            var controlCount = flowLayoutPanel.Controls.Count;

            // Example: with 5 controls the last one is removed, leaving 4; a further click does
            // nothing.
            if (controlCount <= MIN_FIELDS_CUNT)
                return;

            flowLayoutPanel.Controls.RemoveAt(controlCount - 1);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The form closes only after the presenter returns, so the controls can still be read
            // during the save.
            m_presenter.SaveButtonClicked();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call a no-op.
            if (m_isDisposed)
                return;

            m_isDisposed = true;

            if (disposing)
            {
                this.btnAdd.Click -= btnAdd_Click;
                this.btnRemove.Click -= btnRemove_Click;
                this.btnClear.Click -= btnClear_Click;
                this.panelRemove.DragDrop -= panelRemove_DragDrop;
                this.panelRemove.DragOver -= panelRemove_DragOver;
                this.dataGridElements.CellMouseDown -= dataGridView1_CellMouseDown;
                this.btnSave.Click -= btnSave_Click;
                this.btnCancel.Click -= btnCancel_Click;
                
                this.dataGridElements.Dispose();

                components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
