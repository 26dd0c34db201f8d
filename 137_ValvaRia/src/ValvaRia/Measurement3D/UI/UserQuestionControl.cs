/*
 * Shows a yes/no question with two buttons, whose commands and tooltips are set by BindYes and
 * BindNo. Each time the control becomes visible, QuestionText is copied into the wizard view
 * model's StatusText.
 */
using System.Windows.Input;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.UI
{
	public class UserQuestionControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private TORLATIX.Core.UI.ButtonBase yesButton;
		private TORLATIX.Core.UI.ButtonBase noButton;

		public UserQuestionControl()
		{
			InitializeComponent();

			// Does nothing while ViewModel is null, so ViewModel and QuestionText have to be set
			// before the control is shown for the status text to change.
			this.VisibleChanged += (s, e) =>
			{
				if (Visible && ViewModel != null)
				{
					ViewModel.StatusText = QuestionText;
				}
			};
		}

		public MeasurementWizardViewModel ViewModel { get; set; }

		public string QuestionText { get; set; }

		public void BindYes(string yesTooltip, params ICommand[] yesCommands)
		{
			yesButton.Bind(yesCommands);
			yesButton.TooltipText = yesTooltip;
		}

		public void BindNo(string noTooltip, params ICommand[] noCommands)
		{
			noButton.Bind(noCommands);
			noButton.TooltipText = noTooltip;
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
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserQuestionControl));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.yesButton = new TORLATIX.Core.UI.ButtonBase();
			this.noButton = new TORLATIX.Core.UI.ButtonBase();
			this.SuspendLayout();
			// 
			// yesButton
			// 
			appearance1.Image = resources.GetObject("appearance1.Image");
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.yesButton.Appearance = appearance1;
			this.yesButton.ImageSize = new System.Drawing.Size(32, 32);
			this.yesButton.Location = new System.Drawing.Point(30, 60);
			this.yesButton.Name = "yesButton";
			this.yesButton.Size = new System.Drawing.Size(100, 44);
			this.yesButton.TabIndex = 1;
			this.yesButton.TooltipText = null;
			this.yesButton.TooltipTitle = null;
			// 
			// noButton
			// 
			appearance2.Image = resources.GetObject("appearance2.Image");
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.noButton.Appearance = appearance2;
			this.noButton.ImageSize = new System.Drawing.Size(32, 32);
			this.noButton.Location = new System.Drawing.Point(164, 60);
			this.noButton.Name = "noButton";
			this.noButton.Size = new System.Drawing.Size(100, 44);
			this.noButton.TabIndex = 1;
			this.noButton.TooltipText = null;
			this.noButton.TooltipTitle = null;
			// 
			// UserQuestionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.yesButton);
			this.Controls.Add(this.noButton);
			this.Name = "UserQuestionControl";
			this.Size = new System.Drawing.Size(300, 138);
			this.ResumeLayout(false);
		}
	}
}
