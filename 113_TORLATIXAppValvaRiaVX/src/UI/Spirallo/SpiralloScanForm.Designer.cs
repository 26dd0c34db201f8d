using System;
using TORLATIX.App.ValvaRia.VX.UI.Video;
using TORLATIX.Core.UI;
using Infragistics.Win;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    public class SpiralloScanForm : System.Windows.Forms.Form
    {
        private readonly System.Windows.Input.ICommand _openTofReportCommand;
        private SpiralloScanViewModel _viewModel;
        private System.ComponentModel.IContainer components = null;
        private Appearance appearance1 = new Appearance();
        private Appearance appearance2 = new Appearance();

        /// <summary> 
        /// Takes instances of ISpiralloMeasurementRepository and Guid as parameters
        /// </summary>
        public SpiralloScanForm(
            ISpiralloMeasurementRepository spiralloMeasurementRepository,
            Guid inspectionFk,
            System.Windows.Input.ICommand openTofReportCommand
        )
        {
            InitializeComponent();
            measurementsListBox.Width = 300;
            measurementsListBox.DisplayMember = nameof(MeasurementRowViewModel.MeasurementName);
            measurementsListBox.DoubleClick += MeasurementsListBox_DoubleClick;
            _viewModel = new SpiralloScanViewModel(
                spiralloMeasurementRepository,
                inspectionFk
            );
            measurementsListBox.DataSource = _viewModel.Measurements;

            // Subscribe to ViewModel property changes
            _viewModel.PropertyChanged += ViewModel_PropertyChanged;

            _openTofReportCommand = openTofReportCommand;

            // Update button bindings after initialization
            UpdateButtonBindings();
        }

        private void MeasurementsListBox_DoubleClick(object sender, EventArgs e)
        {
            _openTofReportCommand?.Execute(measurementsListBox.SelectedItem);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SpiralloScanForm()
        {
            InitializeComponent();
            _viewModel = new SpiralloScanViewModel(null, null); // Placeholder for DataBinding

            // Subscribe to ViewModel property changes
            _viewModel.PropertyChanged += ViewModel_PropertyChanged;

            // Update button bindings after initialization
            UpdateButtonBindings();
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateButtonBindings();
        }

        private void UpdateButtonBindings()
        {
            // Update the start/pause button tooltip and state
            startToFButton.TooltipText = _viewModel.StartPauseButtonTooltip;
            startToFButton.Enabled = _viewModel.StartPauseCommand.CanExecute(null);

            stopToFButton.Enabled = _viewModel.CanStop;

            startToFButton.Appearance.Image = _viewModel.StartPauseButtonIcon;
            stopToFButton.Appearance.Image = _viewModel.StopButtonIcon;
        }

        private void StartToFButton_Click(object sender, EventArgs e)
        {
            // Ensure button is only enabled when appropriate
            if (_viewModel.StartPauseCommand.CanExecute(null))
            {
                _viewModel.StartPauseCommand.Execute(null);
            }
        }

        private void StopToFButton_Click(object sender, EventArgs e)
        {
            // Ensure button is only enabled when appropriate
            if (_viewModel.StopCommand.CanExecute(null))
            {
                _viewModel.StopCommand.Execute(null);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribe from ViewModel events
                if (_viewModel != null)
                {
                    _viewModel.PropertyChanged -= ViewModel_PropertyChanged;
                }

                if (measurementsListBox != null)
                {
                    measurementsListBox.DoubleClick -= MeasurementsListBox_DoubleClick;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Appearance appearance1 = new Appearance();
            Appearance appearance2 = new Appearance();
            this.stopToFButton = new ButtonBase();
            this.startToFButton = new ButtonBase();
            this.measurementsListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // stopToFButton
            // 
            this.stopToFButton.AccessibleName = "TORLATIX.App.ValvaRia.VX.UI.Spirallo.SpiralloScanViewModel.Tip.stopScanButton";
            appearance1.ImageHAlign = HAlign.Center;
            appearance1.ImageVAlign = VAlign.Middle;
            this.stopToFButton.Appearance = appearance1;
            this.stopToFButton.ImageSize = new System.Drawing.Size(32, 32);
            this.stopToFButton.Location = new System.Drawing.Point(98, 7);
            this.stopToFButton.Name = "stopToFButton";
            this.stopToFButton.Size = new System.Drawing.Size(85, 47);
            this.stopToFButton.TabIndex = 1;
            this.stopToFButton.TooltipText = null;
            this.stopToFButton.TooltipTitle = null;
            this.stopToFButton.Click += new System.EventHandler(this.StopToFButton_Click);
            // 
            // startToFButton
            // 
            this.startToFButton.AccessibleName = "TORLATIX.App.ValvaRia.VX.UI.Spirallo.SpiralloScanViewModel.Tip.startScanButton";
            appearance2.ImageHAlign = HAlign.Center;
            appearance2.ImageVAlign = VAlign.Middle;
            this.startToFButton.Appearance = appearance2;
            this.startToFButton.ImageSize = new System.Drawing.Size(32, 32);
            this.startToFButton.Location = new System.Drawing.Point(9, 7);
            this.startToFButton.Name = "startToFButton";
            this.startToFButton.Size = new System.Drawing.Size(85, 47);
            this.startToFButton.TabIndex = 0;
            this.startToFButton.TooltipText = null;
            this.startToFButton.TooltipTitle = null;
            this.startToFButton.Click += new System.EventHandler(this.StartToFButton_Click);
            // 
            // measurementsListBox
            // 
            this.measurementsListBox.AccessibleName = "TORLATIX.App.ValvaRia.VX.UI.Spirallo.SpiralloScanViewModel.measurementsListBox";
            this.measurementsListBox.FormattingEnabled = true;
            this.measurementsListBox.Location = new System.Drawing.Point(9, 61);
            this.measurementsListBox.Name = "measurementsListBox";
            this.measurementsListBox.Size = new System.Drawing.Size(174, 147);
            this.measurementsListBox.TabIndex = 2;
            // 
            // SpiralloScanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(190, 213);
            this.Controls.Add(this.measurementsListBox);
            this.Controls.Add(this.stopToFButton);
            this.Controls.Add(this.startToFButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SpiralloScanForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Spirallo";
            this.ResumeLayout(false);

        }
        #endregion

        private ButtonBase startToFButton;
        private ButtonBase stopToFButton;
        private System.Windows.Forms.ListBox measurementsListBox;
    }
}
