namespace TORLATIX.App.ValvaRia.VX
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Infragistics.Win;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinTabControl;
	using TORLATIX.App.ValvaRia.VX.UI;

	public partial class VideoContainer : UserControl
	{
		private void InitializeComponent()
		{
			var appearance1 = new Infragistics.Win.Appearance();
			var appearance2 = new Infragistics.Win.Appearance();
			var tabLiveVideo = new Infragistics.Win.UltraWinTabControl.UltraTab();
			var appearance3 = new Infragistics.Win.Appearance();
			var tabPlaybackVideo = new Infragistics.Win.UltraWinTabControl.UltraTab();
			var tabShortcut = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.videoCommandPanel = new TORLATIX.Core.UI.ActionButtonsControl();
			this.lblLiveVideoSizeCurrent = new System.Windows.Forms.Label();
			this.lblLiveVideoTimeCurrent = new System.Windows.Forms.Label();
			this.lblMicLevelText = new System.Windows.Forms.Label();
			this.progressBarAudioMeter = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.videoControlTablePanel = new System.Windows.Forms.TableLayoutPanel();
			this.progressBarTablePanel = new System.Windows.Forms.TableLayoutPanel();
			this.playbackTablePanel = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutCmdPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.cmdPlaybackAnalyzeFrame = new Infragistics.Win.Misc.UltraButton();
			this.cmdPlayerType = new System.Windows.Forms.ComboBox();
			this.trackBarPlaybackSpeed = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
			this.trackBarPlaybackCurrentPosition = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
			this.cmdPlaybackPlayReverse = new Infragistics.Win.Misc.UltraButton();
			this.lblPlaybackTimeTotal = new System.Windows.Forms.Label();
			this.lblPlaybackTimeCurrent = new System.Windows.Forms.Label();
			this.cmdPlaybackClose = new Infragistics.Win.Misc.UltraButton();
			this.cmdSwitchPlayerType = new Infragistics.Win.Misc.UltraButton();
			this.cmdPlaybackPhoto = new Infragistics.Win.Misc.UltraButton();
			this.cmdPlaybackStop = new Infragistics.Win.Misc.UltraButton();
			this.cmdPlaybackPlayPause = new Infragistics.Win.Misc.UltraButton();
			this.checkEnableSynchronization = new System.Windows.Forms.CheckBox();
			this.cmdSwitchFullscreen = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.cmdPrintPicture = new Infragistics.Win.Misc.UltraButton();
			this.cmdPictureDrawing = new Infragistics.Win.Misc.UltraButton();
			this.cmdNoneNextPhoto = new Infragistics.Win.Misc.UltraButton();
			this.cmdNonePrevPhoto = new Infragistics.Win.Misc.UltraButton();
			this.cmdNonePA = new Infragistics.Win.Misc.UltraButton();
			this.cmdNoneStartLiveVideo = new Infragistics.Win.Misc.UltraButton();
			this.cmdNoneRotateLeftPhoto = new Infragistics.Win.Misc.UltraButton();
			this.splitMain = new System.Windows.Forms.SplitContainer();
			this.panelBlink = new System.Windows.Forms.Panel();
			this.panelContainerObject = new System.Windows.Forms.Panel();
			this.photoControl1 = new TORLATIX.Core.UI.PhotoControl();
			this.picVideoPlayback = new TORLATIX.App.ValvaRia.VX.UI.PictureBoxWithDoubleClick();
			this.picPhotoVideo = new TORLATIX.App.ValvaRia.VX.LiveVideoPictureBox();
			this.tabFunctionsMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPlaybackSpeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPlaybackCurrentPosition)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
			this.splitMain.Panel1.SuspendLayout();
			this.splitMain.Panel2.SuspendLayout();
			this.splitMain.SuspendLayout();
			this.panelBlink.SuspendLayout();
			this.panelContainerObject.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picVideoPlayback)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picPhotoVideo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabFunctionsMain)).BeginInit();
			this.tabFunctionsMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1 (LiveVideo)
			// 
			this.ultraTabPageControl1.Controls.Add(this.videoCommandPanel);
			this.ultraTabPageControl1.Controls.Add(this.playbackTablePanel);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
			this.ultraTabPageControl1.Margin = new System.Windows.Forms.Padding(0);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(453, 50);
			// 
			// videoCommandPanel
			// 
			this.videoCommandPanel.AutoSize = true;
			this.videoCommandPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.videoCommandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.videoCommandPanel.Location = new System.Drawing.Point(0, 20);
			this.videoCommandPanel.MaximumSize = new System.Drawing.Size(0, 30);
			this.videoCommandPanel.MinimumSize = new System.Drawing.Size(60, 30);
			this.videoCommandPanel.Name = "videoCommandPanel";
			this.videoCommandPanel.Size = new System.Drawing.Size(453, 30);
			this.videoCommandPanel.TabIndex = 16;
			// 
			// lblLiveVideoSizeCurrent
			// 
			this.lblLiveVideoSizeCurrent.AutoSize = true;
			this.lblLiveVideoSizeCurrent.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLiveVideoSizeCurrent.Name = "lblLiveVideoSizeCurrent";
			this.lblLiveVideoSizeCurrent.TabIndex = 14;
			this.lblLiveVideoSizeCurrent.Text = "------";
			// 
			// progressBarAudioMeter
			// 
			this.progressBarAudioMeter.Visible = false;
			this.progressBarAudioMeter.AutoSize = false;
			this.progressBarAudioMeter.Margin = new Padding(0, 0, 3, 0);
			this.progressBarAudioMeter.Height = 15;
			this.progressBarAudioMeter.Name = "audioMeter";
			this.progressBarAudioMeter.TextVisible = false;
			this.progressBarAudioMeter.TabIndex = 15;
			this.progressBarAudioMeter.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.progressBarAudioMeter.Dock = DockStyle.Top;
			this.progressBarAudioMeter.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.progressBarAudioMeter.Appearance.BorderColor = Color.Transparent;
			this.progressBarAudioMeter.FillAppearance.BackColor = Color.FromArgb(6, 176, 37);
			this.progressBarAudioMeter.FillAppearance.BackColor2 = Color.GreenYellow;
			this.progressBarAudioMeter.FillAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			// 
			// lblMicLevelText
			// 
			this.lblMicLevelText.Visible = false;
			this.lblMicLevelText.AutoSize = true;
			this.lblMicLevelText.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMicLevelText.Name = "lblMicLevelText";
			this.lblMicLevelText.Text = "mic volume:";
			// 
			// lblLiveVideoTimeCurrent
			// 
			this.lblLiveVideoTimeCurrent.AutoSize = true;
			this.lblLiveVideoTimeCurrent.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLiveVideoTimeCurrent.Name = "lblLiveVideoTimeCurrent";
			this.lblLiveVideoTimeCurrent.TabIndex = 9;
			this.lblLiveVideoTimeCurrent.Text = "--:--:--";
			// 
			// flowLayoutCmdPanel
			// 
			this.flowLayoutCmdPanel.AutoSize = true;
			this.flowLayoutCmdPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.flowLayoutCmdPanel.Controls.Add(this.cmdPlaybackClose);
			this.flowLayoutCmdPanel.Controls.Add(this.cmdPlaybackPlayReverse);
			this.flowLayoutCmdPanel.Controls.Add(this.cmdPlaybackPlayPause);
			this.flowLayoutCmdPanel.Controls.Add(this.cmdPlaybackStop);
			this.flowLayoutCmdPanel.Controls.Add(this.cmdPlaybackPhoto);
			this.flowLayoutCmdPanel.Controls.Add(this.checkEnableSynchronization);
			this.flowLayoutCmdPanel.Controls.Add(this.trackBarPlaybackSpeed);
			this.flowLayoutCmdPanel.Controls.Add(this.cmdSwitchPlayerType);
			this.flowLayoutCmdPanel.Controls.Add(this.cmdPlayerType);
			this.flowLayoutCmdPanel.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutCmdPanel.Dock = DockStyle.Top;
			this.flowLayoutCmdPanel.VisibleChanged += FlowLayoutCmdPanel_VisibleChanged;
			this.flowLayoutCmdPanel.Name = "flowLayoutPanel";
			this.flowLayoutCmdPanel.FlowDirection = FlowDirection.LeftToRight;
			// 
			// progressBarTablePanel - displayes progress bars--current play position and total time
			// 
			this.progressBarTablePanel.Padding = new Padding(0, 0, 0, 0);
			this.progressBarTablePanel.Dock = DockStyle.Fill;
			this.progressBarTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.progressBarTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.progressBarTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100));
			this.progressBarTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.progressBarTablePanel.Controls.Add(this.lblPlaybackTimeTotal, 0, 0);
			this.progressBarTablePanel.Controls.Add(this.lblPlaybackTimeCurrent, 1, 0);
			this.progressBarTablePanel.Controls.Add(this.trackBarPlaybackCurrentPosition, 2, 0);
			// 
			// playbackTablePanel (LiveVideo--time, size, audiometer)
			// 
			this.playbackTablePanel.Padding = new Padding(0, 0, 0, 0);
			this.playbackTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.playbackTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.playbackTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.playbackTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.playbackTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100));
			this.playbackTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.playbackTablePanel.Controls.Add(this.lblLiveVideoTimeCurrent, 0, 0);
			this.playbackTablePanel.Controls.Add(this.lblLiveVideoSizeCurrent, 1, 0);
			this.playbackTablePanel.Controls.Add(this.lblMicLevelText, 2, 0);
			this.playbackTablePanel.Controls.Add(this.progressBarAudioMeter, 3, 0);
			// flowlayoutbuttons wrapper
			this.videoControlTablePanel.AutoSize = true;
            this.videoControlTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.videoControlTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.videoControlTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.videoControlTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.videoControlTablePanel.Controls.Add(this.progressBarTablePanel, 0, 0);
            this.videoControlTablePanel.Controls.Add(this.flowLayoutCmdPanel, 0, 1);
			this.videoControlTablePanel.Controls.Add(this.cmdSwitchFullscreen, 1, 1);
			this.videoControlTablePanel.SetCellPosition(this.progressBarTablePanel, new System.Windows.Forms.TableLayoutPanelCellPosition(0, 0));
            this.videoControlTablePanel.SetColumnSpan(this.progressBarTablePanel, 2);
            this.videoControlTablePanel.Location = new System.Drawing.Point(0, 0);
			this.videoControlTablePanel.Margin = new Padding(0,0,0,0);
			this.videoControlTablePanel.Name = "videoControlTablePanel";
			this.videoControlTablePanel.Dock = DockStyle.Fill;
			// ultraTabPageControl2 ("PlaybackVideo")
			// 
			this.ultraTabPageControl2.Controls.Add(this.videoControlTablePanel);
            this.ultraTabPageControl2.Margin = new Padding(0,0,0,0);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			
			// cmdPlaybackAnalyzeFrame
			this.cmdPlaybackAnalyzeFrame.Name = "cmdPlaybackAnalyzeFrame";
			this.cmdPlaybackAnalyzeFrame.Size = new System.Drawing.Size(75, 23);
			this.cmdPlaybackAnalyzeFrame.TabIndex = 0;
			// 
			// cmdPlayerType
			// 
			this.cmdPlayerType.BackColor = System.Drawing.SystemColors.Window;
			this.cmdPlayerType.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cmdPlayerType.FormattingEnabled = true;
			this.cmdPlayerType.Anchor = AnchorStyles.Left;
			this.cmdPlayerType.Margin = new Padding(3, 2, 3, 0);
			this.cmdPlayerType.Name = "cmbPlayerType";
			this.cmdPlayerType.Size = new System.Drawing.Size(80, 21);
			this.cmdPlayerType.TabIndex = 25;
			this.cmdPlayerType.SelectedIndexChanged += new System.EventHandler(this.cmdPlayerType_SelectedIndexChanged);
			// 
			// trackBarPlaybackSpeed
			// 
			this.trackBarPlaybackSpeed.AutoSize = false;
			this.trackBarPlaybackSpeed.MaxValue = 30;
			this.trackBarPlaybackSpeed.MinValue = -29;
			this.trackBarPlaybackSpeed.Margin = new Padding(3, 0, 3,0);
			this.trackBarPlaybackSpeed.Dock = DockStyle.Left;
			this.trackBarPlaybackSpeed.Name = "trackBarPlaybackSpeed";
			this.trackBarPlaybackSpeed.Width = 120;
			this.trackBarPlaybackSpeed.SmallChange = 2;
			this.trackBarPlaybackSpeed.TabIndex = 11;
			this.trackBarPlaybackSpeed.Value = 1;
			this.trackBarPlaybackSpeed.ValueObject = 1;
			this.trackBarPlaybackSpeed.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.Office2010;
			// 
			// trackBarPlaybackCurrentPosition
			// 
			this.trackBarPlaybackCurrentPosition.AutoSize = false;
			this.trackBarPlaybackCurrentPosition.Name = "trackBarPlaybackCurrentPosition";
			this.trackBarPlaybackCurrentPosition.Margin = new Padding(3, 0, 3, 0);
			this.trackBarPlaybackCurrentPosition.Dock = DockStyle.Fill;
			this.trackBarPlaybackCurrentPosition.SmallChange = 2;
			this.trackBarPlaybackCurrentPosition.TabIndex = 10;
			this.trackBarPlaybackCurrentPosition.TickmarkSettingsMajor.Visible = Infragistics.Win.DefaultableBoolean.False;
			this.trackBarPlaybackCurrentPosition.TickmarkSettingsMinor.Visible = Infragistics.Win.DefaultableBoolean.False;
			this.trackBarPlaybackCurrentPosition.TrackClickAction = Infragistics.Win.UltraWinEditors.TrackClickAction.LargeChange;
			this.trackBarPlaybackCurrentPosition.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.Standard;
			// 
			// cmdPlaybackPlayReverse
			// 
			this.cmdPlaybackPlayReverse.AcceptsFocus = false;
			this.cmdPlaybackPlayReverse.Margin = new Padding(0, 0, 0,0);
			this.cmdPlaybackPlayReverse.Anchor = AnchorStyles.Left;
			this.cmdPlaybackPlayReverse.Name = "cmdPlaybackPlayReverse";
			this.cmdPlaybackPlayReverse.Size = new System.Drawing.Size(24, 24);
			this.cmdPlaybackPlayReverse.TabIndex = 9;
			this.cmdPlaybackPlayReverse.Click += new System.EventHandler(this.cmdPlaybackPlayReverse_Click);
			// 
			// lblPlaybackTimeTotal
			// 
			this.lblPlaybackTimeTotal.AutoSize = false;
			this.lblPlaybackTimeTotal.Margin = new Padding(1, 5, 3, 0);
			this.lblPlaybackTimeTotal.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPlaybackTimeTotal.Anchor = AnchorStyles.Left;
			this.lblPlaybackTimeTotal.Name = "lblPlaybackTimeTotal";
			this.lblPlaybackTimeTotal.TabIndex = 8;
			this.lblPlaybackTimeTotal.Text = "99:99:99";
			// 
			// lblPlaybackTimeCurrent
			// 
			this.lblPlaybackTimeCurrent.AutoSize = false;
			this.lblPlaybackTimeCurrent.Margin = new Padding(1, 5, 3, 0);
			this.lblPlaybackTimeCurrent.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPlaybackTimeCurrent.Anchor = AnchorStyles.Left;
			this.lblPlaybackTimeCurrent.Name = "lblPlaybackTimeCurrent";
			this.lblPlaybackTimeCurrent.TabIndex = 7;
			this.lblPlaybackTimeCurrent.Text = "99:99:99";
			// 
			// cmdPlaybackClose
			// 
			this.cmdPlaybackClose.AcceptsFocus = false;
			this.cmdPlaybackClose.Margin = new Padding(4, 0, 17, 0);
			this.cmdPlaybackClose.Name = "cmdPlaybackClose";
			this.cmdPlaybackClose.Size = new System.Drawing.Size(24, 24);
			this.cmdPlaybackClose.TabIndex = 6;
			this.cmdPlaybackClose.Anchor = AnchorStyles.Left;
			this.cmdPlaybackClose.Click += new System.EventHandler(this.cmdPlaybackClose_Click);
			// 
			// cmdSwitchPlayerType
			// 
			this.cmdSwitchPlayerType.AcceptsFocus = false;
			this.cmdSwitchPlayerType.Margin = new Padding(0, 0, 0, 0);
			this.cmdSwitchPlayerType.Anchor = AnchorStyles.Left;
			this.cmdSwitchPlayerType.Name = "cmdSwitchPlayerType";
			this.cmdSwitchPlayerType.Size = new System.Drawing.Size(24, 24);
			this.cmdSwitchPlayerType.TabIndex = 5;
			this.cmdSwitchPlayerType.Click += new System.EventHandler(this.cmdSwitchPlayerType_Click);
			// 
			// cmdPlaybackPhoto
			// 
			this.cmdPlaybackPhoto.AcceptsFocus = false;
			this.cmdPlaybackPhoto.Margin = new Padding(0, 0, 0, 0);
			this.cmdPlaybackPhoto.Anchor = AnchorStyles.Left;
			this.cmdPlaybackPhoto.Name = "cmdPlaybackPhoto";
			this.cmdPlaybackPhoto.Size = new System.Drawing.Size(24, 24);
			this.cmdPlaybackPhoto.TabIndex = 5;
			this.cmdPlaybackPhoto.Click += new System.EventHandler(this.cmdPlaybackPhoto_Click);
			// 
			// cmdPlaybackStop
			// 
			this.cmdPlaybackStop.AcceptsFocus = false;
			this.cmdPlaybackStop.Margin = new Padding(0, 0, 0, 0);
			this.cmdPlaybackStop.Anchor = AnchorStyles.Left;
			this.cmdPlaybackStop.Name = "cmdPlaybackStop";
			this.cmdPlaybackStop.Size = new System.Drawing.Size(24, 24);
			this.cmdPlaybackStop.TabIndex = 4;
			this.cmdPlaybackStop.Click += new System.EventHandler(this.cmdPlaybackStop_Click);
			// 
			// cmdDisableSync
			// 
            this.checkEnableSynchronization.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkEnableSynchronization.Margin = new Padding(0, 0, 0, 0);
			this.checkEnableSynchronization.Anchor = AnchorStyles.Left;
			this.checkEnableSynchronization.Name = "cmdDisableSync";
			this.checkEnableSynchronization.Size = new System.Drawing.Size(24, 24);
			this.checkEnableSynchronization.TabIndex = 3;
			this.checkEnableSynchronization.CheckedChanged += new System.EventHandler(this.checkEnableSynchronization_Changed);
			// 
			// cmdPlaybackPlayPause
			// 
			this.cmdPlaybackPlayPause.AcceptsFocus = false;
			this.cmdPlaybackPlayPause.Margin = new Padding(0, 0, 0, 0);
			this.cmdPlaybackPlayPause.Anchor = AnchorStyles.Left;
			this.cmdPlaybackPlayPause.Name = "cmdPlaybackPlayPause";
			this.cmdPlaybackPlayPause.Size = new System.Drawing.Size(24, 24);
			this.cmdPlaybackPlayPause.TabIndex = 2;
			this.cmdPlaybackPlayPause.Click += new System.EventHandler(this.cmdPlaybackPlayPause_Click);
			// 
			// cmdSwitchFullscreen
			// 
			this.cmdSwitchFullscreen.AcceptsFocus = false;
			this.cmdSwitchFullscreen.Margin = new Padding(0, 0, 4,0);
			this.cmdSwitchFullscreen.Name = "cmdSwitchFullscreen";
			this.cmdSwitchFullscreen.Size = new System.Drawing.Size(24, 24);
			this.cmdSwitchFullscreen.TabIndex = 24;
			// ultraTabPageControl3 -> TabPage "None"
			// 
			this.ultraTabPageControl3.Controls.Add(this.cmdPrintPicture);
			this.ultraTabPageControl3.Controls.Add(this.cmdPictureDrawing);
			this.ultraTabPageControl3.Controls.Add(this.cmdNoneNextPhoto);
			this.ultraTabPageControl3.Controls.Add(this.cmdNonePrevPhoto);
			this.ultraTabPageControl3.Controls.Add(this.cmdNonePA);
			this.ultraTabPageControl3.Controls.Add(this.cmdNoneStartLiveVideo);
			this.ultraTabPageControl3.Controls.Add(this.cmdNoneRotateLeftPhoto);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Margin = new System.Windows.Forms.Padding(0);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(453, 50);
			// 
			// cmdPrintPicture
			// 
			this.cmdPrintPicture.AcceptsFocus = false;
			appearance1.Image = Properties.Resources.print16x16;
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.cmdPrintPicture.Appearance = appearance1;
			this.cmdPrintPicture.Location = new System.Drawing.Point(160, 24);
			this.cmdPrintPicture.Name = "cmdPrintPicture";
			this.cmdPrintPicture.Size = new System.Drawing.Size(24, 24);
			this.cmdPrintPicture.TabIndex = 18;
			this.cmdPrintPicture.Visible = false;
			this.cmdPrintPicture.Click += new System.EventHandler(this.cmdPrintPicture_Click);
			// 
			// cmdPictureDrawing
			// 
			this.cmdPictureDrawing.AcceptsFocus = false;
			appearance2.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_switch_to_edit_mode;
			this.cmdPictureDrawing.Appearance = appearance2;
			this.cmdPictureDrawing.Location = new System.Drawing.Point(126, 24);
			this.cmdPictureDrawing.Name = "cmdPictureDrawing";
			this.cmdPictureDrawing.Size = new System.Drawing.Size(28, 24);
			this.cmdPictureDrawing.TabIndex = 17;
			this.cmdPictureDrawing.Visible = false;
			this.cmdPictureDrawing.Click += new System.EventHandler(this.cmdPictureDrawing_Click);
			// 
			// cmdNoneNextPhoto
			// 
			this.cmdNoneNextPhoto.AcceptsFocus = false;
			this.cmdNoneNextPhoto.Location = new System.Drawing.Point(60, 24);
			this.cmdNoneNextPhoto.Name = "cmdNoneNextPhoto";
			this.cmdNoneNextPhoto.Size = new System.Drawing.Size(24, 24);
			this.cmdNoneNextPhoto.TabIndex = 15;
			this.cmdNoneNextPhoto.Click += new System.EventHandler(this.cmdNoneNextPhoto_Click);
			// 
			// cmdNonePrevPhoto
			// 
			this.cmdNonePrevPhoto.AcceptsFocus = false;
			this.cmdNonePrevPhoto.Location = new System.Drawing.Point(36, 24);
			this.cmdNonePrevPhoto.Name = "cmdNonePrevPhoto";
			this.cmdNonePrevPhoto.Size = new System.Drawing.Size(24, 24);
			this.cmdNonePrevPhoto.TabIndex = 14;
			this.cmdNonePrevPhoto.Click += new System.EventHandler(this.cmdNonePrevPhoto_Click);
			// 
			// cmdNonePA
			// 
			this.cmdNonePA.AcceptsFocus = false;
			
			this.cmdNonePA.Location = new System.Drawing.Point(92, 24);
			this.cmdNonePA.Name = "cmdNonePA";
			this.cmdNonePA.Size = new System.Drawing.Size(28, 24);
			this.cmdNonePA.TabIndex = 13;
			this.cmdNonePA.Click += new System.EventHandler(this.cmdNonePA_Click);
			// 
			// cmdNoneStartLiveVideo
			// 
			this.cmdNoneStartLiveVideo.AcceptsFocus = false;
			this.cmdNoneStartLiveVideo.Location = new System.Drawing.Point(4, 24);
			this.cmdNoneStartLiveVideo.Name = "cmdNoneStartLiveVideo";
			this.cmdNoneStartLiveVideo.Size = new System.Drawing.Size(24, 24);
			this.cmdNoneStartLiveVideo.TabIndex = 1;
			this.cmdNoneStartLiveVideo.Click += new System.EventHandler(this.cmdNoneStartLiveVideo_Click);
			// 
			// cmdNoneRotateLeftPhoto
			// 
			this.cmdNoneRotateLeftPhoto.AcceptsFocus = false;
			this.cmdNoneRotateLeftPhoto.Location = new System.Drawing.Point(190, 24);
			this.cmdNoneRotateLeftPhoto.Name = "cmdNoneRotateLeftPhoto";
			this.cmdNoneRotateLeftPhoto.Size = new System.Drawing.Size(24, 24);
			this.cmdNoneRotateLeftPhoto.TabIndex = 15;
			this.cmdNoneRotateLeftPhoto.Click += new System.EventHandler(this.cmdNoneRotateLeftPhoto_Click);
			// 
			// splitMain - splits tab container and video panel
			// 
			this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitMain.Location = new System.Drawing.Point(0, 0);
			this.splitMain.Margin = new Padding(0);
			this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitMain.Panel1 (top side of split container)
			// 
			this.splitMain.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitMain.Panel1.Controls.Add(this.panelBlink);
			// 
			// splitMain.Panel2 (bottom side of split container)
			// 
			this.splitMain.Panel2.Controls.Add(this.tabFunctionsMain);
			this.splitMain.Panel2.ClientSize = new System.Drawing.Size(453, 56);
			this.splitMain.Panel2MinSize = 54;
			this.splitMain.FixedPanel = FixedPanel.Panel2;
			this.splitMain.TabIndex = 0;
			// 
			// panelBlink - has red background
			// 
			this.panelBlink.BackColor = System.Drawing.Color.Red;
			this.panelBlink.Controls.Add(this.panelContainerObject);
			this.panelBlink.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBlink.Location = new System.Drawing.Point(0, 0);
			this.panelBlink.Margin = new System.Windows.Forms.Padding(0);
			this.panelBlink.Name = "panelBlink";
			this.panelBlink.Size = new System.Drawing.Size(453, 285);
			this.panelBlink.TabIndex = 24;
			// 
			// panelContainerObject - contains video, playback and photo
			// 
			this.panelContainerObject.BackColor = System.Drawing.SystemColors.Control;
			this.panelContainerObject.Controls.Add(this.photoControl1);
			this.panelContainerObject.Controls.Add(this.picVideoPlayback);
			this.panelContainerObject.Controls.Add(this.picPhotoVideo);
			this.panelContainerObject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContainerObject.Location = new System.Drawing.Point(0, 0);
			this.panelContainerObject.Margin = new System.Windows.Forms.Padding(0);
			this.panelContainerObject.Name = "panelContainerObject";
			this.panelContainerObject.Size = new System.Drawing.Size(453, 285);
			this.panelContainerObject.TabIndex = 0;
			// 
			// photoControl
			//
			this.photoControl1.AutoAdjustOnResize = true;
			this.photoControl1.BackColor = System.Drawing.Color.Black;
			this.photoControl1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.photoControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.photoControl1.Location = new System.Drawing.Point(0, 0);
			this.photoControl1.Name = "photoControl1";
			this.photoControl1.Size = new System.Drawing.Size(453, 285);
			this.photoControl1.TabIndex = 27;
			this.photoControl1.Visible = false;
			// 
			// picVideoPlayback - (playback video in main container)
			// 
			this.picVideoPlayback.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picVideoPlayback.Location = new System.Drawing.Point(0, 0);
			this.picVideoPlayback.Margin = new System.Windows.Forms.Padding(0);
			this.picVideoPlayback.Name = "picVideoPlayback";
			this.picVideoPlayback.Size = new System.Drawing.Size(453, 285);
			this.picVideoPlayback.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picVideoPlayback.TabIndex = 1;
			this.picVideoPlayback.TabStop = false;
			this.picVideoPlayback.Visible = false;
			this.picVideoPlayback.Paint += new System.Windows.Forms.PaintEventHandler(this.picVideoPlayback_Paint);
			this.picVideoPlayback.MouseDown += new MouseEventHandler(this.picVideoPlayback_MouseDown);
			//
			// picPhotoVideo - (live video in main container)
			// 
			this.picPhotoVideo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.picPhotoVideo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picPhotoVideo.Location = new System.Drawing.Point(0, 0);
			this.picPhotoVideo.Margin = new System.Windows.Forms.Padding(0);
			this.picPhotoVideo.Name = "picPhotoVideo";
			this.picPhotoVideo.OSDMouseObject = global::ValvaRia.VideoInterfaces.OSDObjects.None;
			this.picPhotoVideo.Size = new System.Drawing.Size(453, 285);
			this.picPhotoVideo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picPhotoVideo.TabIndex = 24;
			this.picPhotoVideo.TabStop = false;
			// 
			// tabFunctionsMain - button group (live video, playback video etc.)
			// 
			this.tabFunctionsMain.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabFunctionsMain.Controls.Add(this.ultraTabPageControl1);
			this.tabFunctionsMain.Controls.Add(this.ultraTabPageControl2);
			this.tabFunctionsMain.Controls.Add(this.ultraTabPageControl3);
			this.tabFunctionsMain.Dock = DockStyle.Fill;
			this.tabFunctionsMain.Location = new System.Drawing.Point(0, 0);
            this.tabFunctionsMain.Margin = new Padding(0);
			this.tabFunctionsMain.Name = "tabFunctionsMain";
			this.tabFunctionsMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabFunctionsMain.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
			this.tabFunctionsMain.TabIndex = 0;
			this.tabFunctionsMain.TabPadding = new System.Drawing.Size(0, 0);
			// 
			// tabLiveVideo
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			tabLiveVideo.Appearance = appearance3;
			tabLiveVideo.Key = "LIVEVIDEO";
			tabLiveVideo.TabPage = ultraTabPageControl1;
			tabLiveVideo.Text = "LiveVideo";
			// 
			// tabPlaybackVideo
			// 
			tabPlaybackVideo.Key = "PLAYBACKVIDEO";
			tabPlaybackVideo.TabPage = ultraTabPageControl2;
			tabPlaybackVideo.Text = "PlaybackVideo";
			// 
			// tabNone
			// 
			tabShortcut.Key = "NONE";
			tabShortcut.TabPage = ultraTabPageControl3;
			tabShortcut.Text = "None";
			// 
			// tabFunctionsMain
			// 
			
			this.tabFunctionsMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tabLiveVideo,
            tabPlaybackVideo,
            tabShortcut});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(0);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(453, 50);

			//
			// VideoContainer - parent container
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.splitMain);
			this.Margin = new Padding(0, 0, 0, 0);
			this.Name = "VideoContainer";
			this.Size = new System.Drawing.Size(453, 339);
			this.Resize += new System.EventHandler(this.VideoContainer_Resize);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl1.PerformLayout();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPlaybackSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPlaybackCurrentPosition)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			this.splitMain.Panel1.ResumeLayout(false);
			this.splitMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
			this.splitMain.ResumeLayout(false);
			this.panelBlink.ResumeLayout(false);
			this.panelContainerObject.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picVideoPlayback)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picPhotoVideo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabFunctionsMain)).EndInit();
			this.tabFunctionsMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
