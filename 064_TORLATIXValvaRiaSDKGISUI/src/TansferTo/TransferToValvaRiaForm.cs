/*
 * Shows the options for moving GIS items to ValvaRia, hands the transfer itself to whoever
 * subscribes to TransferPressed, and tracks its progress. The constructor loads saved settings
 * into Model. The caller then fills the layer-specific Model values and calls PrapareControl,
 * which applies the caption set and binds Model to the controls. Pressing Transfer saves the
 * choices, starts a timer that polls Model.ItemsTransfered and disables the button. A disabled
 * button marks a transfer as running, so closing asks for confirmation until TransferCompleted
 * re-enables the button and closes the form.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Settings;
using TORLATIX.ValvaRia.SDK.GIS.UI.TansferTo;
using TORLATIX.ValvaRia.SDK.GIS.UI.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.SDK.GIS.UI.TansferTo
{
    public partial class TransferToValvaRiaForm : Form
    {
        /// <summary>
        /// Set by PrapareControl and read when labelling controls and when asking to cancel a
        /// running transfer, so PrapareControl must run before the form is shown.
        /// </summary>
        private TransferToValvaRiaFormCustomization _customizations;

        public TransferToValvaRiaModel Model { get; private set; }

        public event EventHandler TransferPressed;

        public event EventHandler CancelingTransfer;

        public TransferToValvaRiaForm()
        {
            InitializeComponent();
            // The designer gives the Transfer button DialogResult.OK, which would close a modal
            // form on click; clearing it keeps the form open while the transfer runs.
            btnOk.DialogResult = DialogResult.None;
            PrepareModel();
        }

        private void PrepareModel()
        {
            var settings = SettingsProvider.Instance.GetTransferToSettings();
            // A saved non-empty field name means Z was last taken from a field, so that option is
            // restored.
            Model = new TransferToValvaRiaModel
            {
                Direction = settings.Direction,
                MarkShapeAsFixed = settings.MarkShapeAsFixed,
                GenerateNodesFromSectionLayer = settings.GenerateNodesFromSectionLayer,
                ZCoordinateFiled = settings.ZCoordinateFiled,
                IsZCoordianteFromField = !string.IsNullOrEmpty(settings.ZCoordinateFiled)
            };
        }

        private void SaveUserSelection() 
        {
            // The field name is stored only when Z came from a field; an empty name makes the next
            // PrepareModel leave the field option unselected.
            var transferToSettings = new TransferToSettings
            {
                Direction = Model.Direction,
                GenerateNodesFromSectionLayer = Model.GenerateNodesFromSectionLayer,
                MarkShapeAsFixed = Model.MarkShapeAsFixed,
                ZCoordinateFiled = Model.IsZCoordianteFromField ? Model.ZCoordinateFiled : string.Empty
            };
            SettingsProvider.Instance.SaveTransferToSettings(transferToSettings);
        }

        /// <summary>
        /// Reads IsSectionLayer, ItemsToTransfer, LayerFields and CanGenerateNodesFromSectionLayer
        /// from Model, so the caller must set them first. Returns the form so calls can be chained
        /// with AddMissingZCoordinateMessage.
        /// </summary>
        public TransferToValvaRiaForm PrapareControl(TransferToValvaRiaFormCustomization customizations)
        {
            _customizations = customizations;
            InitailizeTranslations();
            if (Model.IsSectionLayer)
            {
                lblSummary.Text = string.Format(customizations.LableSectionsReadyForTansfer, Model.ItemsToTransfer);
                lblSectionPointsDirection.Text = _customizations.LabelShapeDirection;
                // Section layers can only take Z from the shape.
                rbnZCoordinateFromField.Enabled = false;
                pnlSectionShapeSettings.Visible = true;
                PrepareShapeDirectionDatasource();
            }
            else
            {
                lblSummary.Text = string.Format(customizations.LableNodesReadyForTansfer, Model.ItemsToTransfer);
                pnlSectionShapeSettings.Visible = false;
            }

            // Both combo lists are filled before the binding source receives Model, so the bound
            // SelectedItem and SelectedValue find matching entries when the model values are
            // pushed.
            cbxZCoordinateField.DataSource = Model.LayerFields;
            transferToValvaRiaModelBindingSource.DataSource = Model;
            // The progress timer compares against this maximum to clamp the bar.
            transferProgress.Maximum = Model.ItemsToTransfer;
            cbxGenerateNodes.Visible = Model.CanGenerateNodesFromSectionLayer;
            return this;
        }

        private void PrepareShapeDirectionDatasource()
        {
            // Key holds the enum value bound to Model.Direction through ValueMember; Value is the
            // caption shown.
            var directions = new KeyValuePair<ShapeDirection, String>[] { 
                new KeyValuePair<ShapeDirection, String>(ShapeDirection.Upstream, _customizations.OptionUpstream),
                new KeyValuePair<ShapeDirection, String>(ShapeDirection.Downstream, _customizations.OptionDownstream)
            };
            cbShapeDirection.DataSource = directions;
            cbShapeDirection.DisplayMember = "Value";
            cbShapeDirection.ValueMember = "Key";
        }

        public TransferToValvaRiaForm AddMissingZCoordinateMessage()
        {
            lblWarningNoZValue.Visible = true;
            return this;
        }

        public void TransferCompleted()
        {
            // May be called from another thread; the call is re-run on the UI thread before any
            // control is touched.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(TransferCompleted));
                return;
            }
            refreshProgressTimer.Stop();
            // Re-enabling Transfer before Close makes FormClosing treat the transfer as finished
            // and close without asking.
            btnOk.Enabled = true;

            Close();
        }

        private void InitailizeTranslations()
        {
            Text = _customizations.HeaderText;
            btnOk.Text = _customizations.ButtonTransfer;
            btnOk.Image = _customizations.ButtonTransferImage;
            btnCancel.Text = _customizations.ButtonCancel;
            btnCancel.Image = _customizations.ButtonCancelImage;
            rbnZCoordinateFromField.Text = _customizations.OptionTakeZFromField;
            rbnZCoordinateFromShape.Text = _customizations.OptionTakeZFromShape;
            cbxGenerateNodes.Text = _customizations.OptionGenerateMissingNodes;
            cbxFixedShape.Text = _customizations.LabelMarkShapeAsFixed;
            lblWarningNoZValue.Text = _customizations.LabelNoZCoordinate;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Without a subscriber nothing would perform the transfer; the exception is thrown
            // before any setting is saved or control changed.
            if (TransferPressed == null)
            {
                throw new Exception("Missing handling for Transfer process");
            }
            SaveUserSelection();
            refreshProgressTimer.Start();
            // Raised synchronously; the progress bar appears and the button is disabled only after
            // the handlers return.
            TransferPressed(this, new EventArgs());
            transferProgress.Visible = true;
            btnOk.Enabled = false;
        }

        private void TransferToValvaRiaForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An enabled Transfer button means no transfer is running, so the form closes without
            // a prompt.
            if (btnOk.Enabled)
            {
                return;
            }

            var dialogResult = MessageBox.Show(_customizations.DialogCancelTransferMessage, 
                _customizations.DialogCancelTransferTitle , MessageBoxButtons.OKCancel);
            // Checked after the prompt, so the exception is thrown whatever the user answers.
            if (CancelingTransfer == null)
            {
                throw new Exception("Missing handling for Cancel Transfer process");
            }
            // Raised only when the user confirmed; e.Cancel also depends on the answer.
            if (dialogResult == DialogResult.OK)
            {
                CancelingTransfer(this, new EventArgs());
            }
            e.Cancel = dialogResult != DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void rbnZCoordinateFrom_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by both radio buttons; the field list can be used only while the field option
            // is checked.
            cbxZCoordinateField.Enabled = rbnZCoordinateFromField.Checked;
        }

        private void refreshProgressTimer_Tick(object sender, EventArgs e)
        {
            // ProgressBar.Value throws when set above Maximum, so counts at or past it are
            // clamped: with Maximum 40 and 43 items transferred, the bar shows 40.
            if (transferProgress.Maximum <= Model.ItemsTransfered)
            {
                transferProgress.Value = transferProgress.Maximum;
                return;
            }
            transferProgress.Value = Model.ItemsTransfered;
        }
    }
}
