/*
 * Shows an offset and a camera preset as two numeric inputs under a picture chosen by the position
 * in the pipe, and keeps them in step with an OffsetViewModel in both directions. Assigning
 * ViewModel subscribes to its PropertyChanged and wires each input's ValueChanged to write back
 * into the view model. Property changes are applied on the UI thread. They are re-posted with
 * BeginInvoke when raised on another thread, and queued until the window handle exists, then
 * replayed from HandleCreated.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.Measurement3D.Properties;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.UI
{
	public class OffsetControl : UserControl
	{
		/// <summary>
		/// Full type name, passed as the first argument to Translation.Txt for both label texts.
		/// </summary>
		private static string CLASS_NAME = typeof(ValvaRia.Measurement3D.UI.OffsetControl).FullName;
		private OffsetViewModel viewModel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown offsetNumericUpDown;
		private System.Windows.Forms.NumericUpDown cameraPresetNumericUpDown;
		private System.Windows.Forms.Label cameraPresetLabel;
		private System.Windows.Forms.Label offsetLabel;
		private System.Windows.Forms.PictureBox offsetPictureBox;
		
		public OffsetViewModel ViewModel
		{
			get
			{
				return viewModel;
			}
			set
			{
				viewModel = value;
				// The handlers are attached here, so no change from the view model or the inputs
				// is picked up until ViewModel has been assigned.
				InitializeViewModel();
			}
		}

		/// <summary>
		/// Holds deferred replays of PropertyChanged calls raised before the window handle existed;
		/// OffsetControl_HandleCreated drains it.
		/// </summary>
		private ConcurrentQueue<Action> actionsToBePerformedWhenHandleIsCreated = new ConcurrentQueue<Action>();

		public OffsetControl()
		{
			InitializeComponent();

			// Subscribed in the constructor so that replays queued by ViewModel_PropertyChanged
			// run as soon as the handle is created.
			this.HandleCreated += OffsetControl_HandleCreated;

			offsetLabel.Text = "A: " + Translation.Txt(CLASS_NAME, nameof(offsetLabel), "Offset");
			cameraPresetLabel.Text = "B: " + Translation.Txt(CLASS_NAME, nameof(cameraPresetLabel), "Camera Preset");

			//sometimes "." is turned to ","
			NumericUpDownHelper.MakeCultureNeutral(offsetNumericUpDown);
			offsetNumericUpDown.Enter += ControlExtensions.SelectTextInNumericUpDown;

			NumericUpDownHelper.MakeCultureNeutral(cameraPresetNumericUpDown);
			cameraPresetNumericUpDown.Enter += ControlExtensions.SelectTextInNumericUpDown;
		}

		public void InitializeViewModel()
		{ 
			this.viewModel = viewModel;

			this.viewModel.PropertyChanged += ViewModel_PropertyChanged;
			
			// Also fires when ViewModel_PropertyChanged sets Value. NumericUpDown raises
			// ValueChanged only when the value really differs, which ends that round trip.
			offsetNumericUpDown.ValueChanged += (s, e) => { viewModel.Offset = (double)offsetNumericUpDown.Value; };
			cameraPresetNumericUpDown.ValueChanged += (s, e) => { viewModel.CameraPreset = (double)cameraPresetNumericUpDown.Value; };
		}

		/// <summary>
		/// Replays property changes that arrived before the handle existed. ConcurrentQueue keeps
		/// arrival order, so queued changes replay in the order they were raised.
		/// </summary>
		void OffsetControl_HandleCreated(object sender, EventArgs e)
		{
			Action action;
			while (actionsToBePerformedWhenHandleIsCreated.TryDequeue(out action))
			{
				action.Invoke();
			}
		}

		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// There are three paths. With no handle yet, a replay is queued. With a handle but a
			// call from a non-UI thread, the same call is re-posted asynchronously via
			// BeginInvoke. Otherwise the method falls through and updates the controls directly.
			if (this.IsHandleCreated)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke((Action)(() =>
					{
						ViewModel_PropertyChanged(sender, e);
					}));
					return;
				}
			}
			else
			{
				actionsToBePerformedWhenHandleIsCreated.Enqueue(() =>
					{
						ViewModel_PropertyChanged(sender, e);
					});
				return;
			}


			switch (e.PropertyName)
			{
				case nameof(OffsetViewModel.Offset):
					// The Value setter throws ArgumentOutOfRangeException for numbers outside
					// Minimum and Maximum; Minimum keeps its default of 0, since
					// InitializeComponent does not set it.
					offsetNumericUpDown.Value = (decimal)viewModel.Offset;
					break;
				case nameof(OffsetViewModel.CameraPreset):
					cameraPresetNumericUpDown.Value = (decimal)viewModel.CameraPreset;
					break;
				case nameof(OffsetViewModel.PositionInPipe):
					// Unknown clears the picture, and a value not listed keeps the current image.
					// The two backward cases that are not end cases also hide the camera-preset
					// input and label; those become visible again only through the
					// CameraPresetEditable case.
					switch (viewModel.PositionInPipe)
					{
						case PositionInPipeEnum.Unknown:
							offsetPictureBox.Image = null;
							break;
						case PositionInPipeEnum.LateralConnectorNode :
							offsetPictureBox.Image = Resources.Lateral_Offset;
							break;
						case PositionInPipeEnum.UpstreamManholeOfLateral :
							offsetPictureBox.Image = Resources.Lateral_Offset_Upper;
							break;
						case PositionInPipeEnum.UpstreamManholeOfSectionForward:
							offsetPictureBox.Image = Resources.US_Section_Offset;
							break;
						case PositionInPipeEnum.DownstreamManholeForward:
							offsetPictureBox.Image = Resources.DS_Section_Offset;
							break;
						case PositionInPipeEnum.UpstreamManholeOfSectionBackward:
							offsetPictureBox.Image = Resources.Setup_DS_Section_Backwards_Offset;
							cameraPresetNumericUpDown.Visible = false;
							cameraPresetLabel.Visible = false;
							break;
						case PositionInPipeEnum.DownstreamManholeBackward:
							offsetPictureBox.Image = Resources.Setup_US_Section_Backwards_Offset;
							cameraPresetNumericUpDown.Visible = false;
							cameraPresetLabel.Visible = false;
							break;
						case PositionInPipeEnum.UpstreamManholeOfSectionForwardEnd:
							offsetPictureBox.Image = Resources.Setup_US_Section_Forwards_End;
							break;
						case PositionInPipeEnum.DownstreamManholeForwardEnd:
							offsetPictureBox.Image = Resources.Setup_DS_Section_Forwards_End;
							break;
						case PositionInPipeEnum.UpstreamManholeOfSectionBackwardEnd:
							offsetPictureBox.Image = Resources.Setup_DS_Section_Backwards_End_Offset;		//exchanged DS and US on purpose
							break;
						case PositionInPipeEnum.DownstreamManholeBackwardEnd:
							offsetPictureBox.Image = Resources.Setup_US_Section_Backwards_End_Offset;		//exchanged DS and US on purpose
							break;
					}
					break;
				case nameof(OffsetViewModel.OffsetEditable):
					// The input and its label are always shown or hidden together.
					offsetNumericUpDown.Visible = viewModel.OffsetEditable;
					offsetLabel.Visible = viewModel.OffsetEditable;
					break;
				case nameof(OffsetViewModel.CameraPresetEditable):
					cameraPresetNumericUpDown.Visible = viewModel.CameraPresetEditable;
					cameraPresetLabel.Visible = viewModel.CameraPresetEditable;
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cameraPresetLabel = new System.Windows.Forms.Label();
			this.offsetLabel = new System.Windows.Forms.Label();
			this.offsetNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.cameraPresetNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.offsetPictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.offsetNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraPresetNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// cameraPresetLabel
			// 
			this.cameraPresetLabel.AutoSize = true;
			this.cameraPresetLabel.Location = new System.Drawing.Point(20, 232);
			this.cameraPresetLabel.Name = "cameraPresetLabel";
			this.cameraPresetLabel.Size = new System.Drawing.Size(89, 13);
			this.cameraPresetLabel.TabIndex = 13;
			this.cameraPresetLabel.Text = "B: Camera Preset";
			// 
			// offsetLabel
			// 
			this.offsetLabel.AutoSize = true;
			this.offsetLabel.Location = new System.Drawing.Point(20, 206);
			this.offsetLabel.Name = "offsetLabel";
			this.offsetLabel.Size = new System.Drawing.Size(48, 13);
			this.offsetLabel.TabIndex = 12;
			this.offsetLabel.Text = "A: Offset";
			// 
			// offsetNumericUpDown
			// 
			this.offsetNumericUpDown.DecimalPlaces = 3;
			this.offsetNumericUpDown.Increment = new decimal(new int[] { 25, 0, 0, 131072 });
			this.offsetNumericUpDown.Location = new System.Drawing.Point(182, 204);
			this.offsetNumericUpDown.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.offsetNumericUpDown.Name = "offsetNumericUpDown";
			this.offsetNumericUpDown.Size = new System.Drawing.Size(120, 20);
			this.offsetNumericUpDown.TabIndex = 10;
			// 
			// cameraPresetNumericUpDown
			// 
			this.cameraPresetNumericUpDown.DecimalPlaces = 3;
			this.cameraPresetNumericUpDown.Increment = new decimal(new int[] { 25, 0, 0, 131072 });
			this.cameraPresetNumericUpDown.Location = new System.Drawing.Point(182, 230);
			this.cameraPresetNumericUpDown.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.cameraPresetNumericUpDown.Name = "cameraPresetNumericUpDown";
			this.cameraPresetNumericUpDown.Size = new System.Drawing.Size(120, 20);
			this.cameraPresetNumericUpDown.TabIndex = 11;
			// 
			// offsetPictureBox
			// 
			this.offsetPictureBox.Image = Resources.Ground_Only;
			this.offsetPictureBox.Location = new System.Drawing.Point(0, 0);
			this.offsetPictureBox.Name = "offsetPictureBox";
			this.offsetPictureBox.Size = new System.Drawing.Size(300, 198);
			this.offsetPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.offsetPictureBox.TabIndex = 14;
			this.offsetPictureBox.TabStop = false;
			// 
			// OffsetControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cameraPresetLabel);
			this.Controls.Add(this.offsetLabel);
			this.Controls.Add(this.offsetNumericUpDown);
			this.Controls.Add(this.cameraPresetNumericUpDown);
			this.Controls.Add(this.offsetPictureBox);
			this.Name = "OffsetControl";
			this.Size = new System.Drawing.Size(306, 337);
			((System.ComponentModel.ISupportInitialize)(this.offsetNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraPresetNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
