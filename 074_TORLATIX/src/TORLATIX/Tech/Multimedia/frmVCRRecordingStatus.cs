/*
 * A dialog that polls a video grabber's H.264 encoder on a timer and shows live statistics next to
 * its configured settings. A caller assigns Grabber, which keeps the grabber's device only if it
 * is a clsElecardWDM. On Load the min/max trackers are seeded and the timer starts. Each tick
 * reads the running values, updates the framerate and bitrate extremes, and then refreshes the
 * static settings. If no matching device was assigned, every tick does nothing.
 */
using TORLATIX;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Tech.Multimedia
{
  public class frmVCRRecordingStatus : Form
  {
    private System.ComponentModel.IContainer components = null;
    private Label lblFrameRate;
    private Label lblFrameRateValue;
    /// <summary>
    /// Backs the Grabber property only; the tick handler reaches the device through elecardDevice
    /// instead.
    /// </summary>
    private clsVCR m_Grabber = null;
    private System.Windows.Forms.Timer timer1;
    private Label lblEncodedFramesValue;
    private Label lblEncodedFrames;
    private Label lblBitRateValue;
    private Label lblBitRate;
    /// <summary>
    /// Set by the Grabber setter. It stays null when no grabber is assigned or its device is not a
    /// clsElecardWDM, and then each tick returns at once.
    /// </summary>
    clsElecardWDM elecardDevice = null;
    private Label lblEncoderRunningValue;
    private Label lblEncoderRunning;
    private Button btnResetValues;
    private Label lblMinFrameRateValue;
    private Label lblMaxFrameRateValue;
    private Label lblMinBitRateValue;
    private Label lblMaxBitRateValue;
    private Label lblFrameRateOriginalValue;
    /// <summary>
    /// Running extremes since the last reset. btnResetValues_Click seeds them with sentinels:
    /// 99999999 for the minimums and -1 for the maximums.
    /// </summary>
    double FrameRateMin;
    double FrameRateMax;
    double BitRateMin;
    double BitRateMax;
    private Label lblProfileValue;
    private Label lblLevelValue;
    private Label lblProfile;
    private Label lblLevel;
    private Label lblFrameRateOriginal;
    private Label lblPresetValue;
    private Label lblPreset;
    private Label lblBitRateAVGValue;
    private Label lblBitRateMAXValue;
    private Label lblBitRateModeValue;
    private Label lblBitRatePassValue;
    private Label lblBitRateAVG;
    private Label lblBitRateMode;
    private Label lblBitRatePass;
    private Label lblBitRateMAX;
    private Label lblGopMaxLengthValue;
    private Label lblGopMinLengthValue;
    private Label lblGopMaxBCountValue;
    private Label lblGopBFramesModeValue;
    private Label lblIdrFrequencyValue;
    private Label lblTransformModeValue;
    private Label lblBufferSize;
    private Label lblBufferSizeValue;
    private Label lblGopMaxLength;
    private Label lblGopMinLength;
    private Label lblGopMaxBCount;
    private Label lblGopBFramesMode;
    private Label lblIdrFrequency;
    private Label lblTransformMode;
    private Label lblGopAdaptive;
    private Label lblGopAdaptiveValue;
    private Label lblAdaptiveQuantMode;
    private Label lblAdaptiveQuantModeValue;
    private Label lblQuantStrength;
    private Label lblQuantMin;
    private Label lblQuantMax;
    private Label lblQuantStrengthValue;
    private Label lblQuantMaxValue;
    private Label lblQuantMinValue;
    private Label lblInitialDelayValue;
    private Label lblNumberReferenceFramesValue;
    private Label lblInitialDelay;
    private Label lblNumberReferenceFrames;
    private Label lblUseI8x8InIsliceValue;
    private Label lblUseI8x8InBsliceValue;
    private Label lblUseI8x8InPsliceValue;
    private Label lblMinSubpelSizeValue;
    private Label lblRdMetricValue;
    private Label lblUseI8x8InIslice;
    private Label lblUseI8x8InBslice;
    private Label lblUseI8x8InPslice;
    private Label lblMinSubpixelSize;
    private Label lblRdMetric;

    public frmVCRRecordingStatus()
    {
      InitializeComponent();
    }

    public clsVCR Grabber
    {
      get { return m_Grabber; }
      // The value must not be null, because its GrabberDevice is read right away. The message
      // written below stays on screen, since the tick handler returns before it touches that
      // label.
      set
      {
        m_Grabber = value;
        elecardDevice = m_Grabber.GrabberDevice as clsElecardWDM;
        if (elecardDevice == null)
        {
          lblEncoderRunningValue.Text = "device is not an elecard device";
        }
      }
    }

    private void frmVCRRecordingStatus_Load(object sender, EventArgs e)
    {
      // Seeds the min/max sentinels before the timer starts, so the first tick compares against
      // them; the handler ignores its arguments.
      btnResetValues_Click(null, null);
      timer1.Enabled = true;
    }

    /// <summary>
    /// Resets only the tracking fields, not the min/max labels, which keep their old text until a
    /// new reading passes a sentinel. Example: after a reset, a framerate of 25 is above -1 and
    /// below 99999999, so both the min and max labels become 25.00.
    /// </summary>
    private void btnResetValues_Click(object sender, EventArgs e)
    {
      FrameRateMin = 99999999;
      FrameRateMax = -1;
      BitRateMin = 99999999;
      BitRateMax = -1;
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
      if (elecardDevice == null)
      {
        return;
      }
      H264EncoderProperties props = elecardDevice.GetH264EncoderProperties();
      lblEncoderRunningValue.Text = props.filterState > 0 ? "yes" : "no";
      // Only a state of exactly zero stops here; any other state goes on to refresh the remaining
      // labels.
      if (props.filterState == 0)
      {
        return;
      }

      lblEncodedFramesValue.Text = props.encodedFrames.ToString();

      var framerate = props.frameRate;
      lblFrameRateValue.Text = framerate.ToString("0.00");
      // Zero framerates are kept out of the extremes, so an idle reading never becomes the
      // minimum.
      if (framerate > 0)
      {
        if (framerate > FrameRateMax) { FrameRateMax = framerate; lblMaxFrameRateValue.Text = FrameRateMax.ToString("0.00"); }
        if (framerate < FrameRateMin) { FrameRateMin = framerate; lblMinFrameRateValue.Text = FrameRateMin.ToString("0.00"); }
      }
      var bitrate = props.bitRate;
      lblBitRateValue.Text = bitrate.ToString("0.00");
      // Zero bitrates are skipped the same way; this test excludes only exactly zero.
      if (bitrate != 0)
      {
        if (bitrate > BitRateMax) { BitRateMax = bitrate; lblMaxBitRateValue.Text = BitRateMax.ToString("0.00"); }
        if (bitrate < BitRateMin) { BitRateMin = bitrate; lblMinBitRateValue.Text = BitRateMin.ToString("0.00"); }
      }
      var origRate = props.frameRateOriginal;
      lblFrameRateOriginalValue.Text = origRate.ToString("0.00");

      // get static parameters:
      H264EncoderStaticProperties s = elecardDevice.GetH264EncoderStaticProperties();
      // Static settings are fetched and redrawn on every running tick. Coded settings are shown as
      // the name followed by the numeric code in parentheses.
      lblPresetValue.Text = $"{s.presetName} ({s.preset})";
      lblProfileValue.Text = $"{s.profileName} ({s.profile})";
      lblLevelValue.Text = $"{s.levelName} ({s.level})";
      lblBitRateAVGValue.Text = $"{s.bitRateAVG}";
      lblBitRateMAXValue.Text = $"{s.bitRateMAX}";
      lblBitRateModeValue.Text = $"{s.bitRateModeName} ({s.bitRateMode})";
      lblBitRatePassValue.Text = $"{s.bitRatePassName} ({s.bitRatePass})";
      lblGopMaxLengthValue.Text = $"{s.gopMaxLength}";
      lblGopMinLengthValue.Text = $"{s.gopMinLength}";
      lblGopMaxBCountValue.Text = $"{s.gopMaxBCount}";
      lblGopBFramesModeValue.Text = $"{s.gopBFramesModeName} ({s.gopBFramesMode})";
      lblIdrFrequencyValue.Text = $"{s.idrFrequency}";
      lblTransformModeValue.Text = $"{s.transformModeName} ({s.transformMode})";
      lblBufferSizeValue.Text = s.bufferSize.ToString();
      lblGopAdaptiveValue.Text = s.gopAdaptiveStr;

      lblRdMetricValue.Text = s.rdMetricStr;
      lblUseI8x8InPsliceValue.Text = s.useI8x8InPsliceStr;
      lblUseI8x8InBsliceValue.Text = s.useI8x8InBsliceStr;
      lblUseI8x8InIsliceValue.Text = s.useI8x8InIsliceStr;
      lblMinSubpelSizeValue.Text = s.minSubpelSizeStr;
      lblNumberReferenceFramesValue.Text = s.numberReferenceFrames.ToString();
      lblInitialDelayValue.Text = s.initialDelay.ToString();
      lblQuantMaxValue.Text = s.quantMax.ToString();
      lblQuantMinValue.Text = s.quantMin.ToString();
      lblAdaptiveQuantModeValue.Text = s.adaptiveQuantModeStr;
      lblQuantStrengthValue.Text = s.adaptiveQuantStrength.ToString();

    }

    protected override void Dispose(bool disposing)
    {
      // components owns timer1, which was created with it, so disposing components also disposes
      // the timer.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Caption labels sit at x 8 and 297, with their value labels at 159 and 435, and every value
    /// label starts as ----. timer1 gets only its Tick handler here and no Interval; it stays
    /// disabled until the Load handler enables it.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.lblFrameRate = new System.Windows.Forms.Label();
      this.lblFrameRateValue = new System.Windows.Forms.Label();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.lblEncodedFramesValue = new System.Windows.Forms.Label();
      this.lblEncodedFrames = new System.Windows.Forms.Label();
      this.lblBitRateValue = new System.Windows.Forms.Label();
      this.lblBitRate = new System.Windows.Forms.Label();
      this.lblEncoderRunningValue = new System.Windows.Forms.Label();
      this.lblEncoderRunning = new System.Windows.Forms.Label();
      this.btnResetValues = new System.Windows.Forms.Button();
      this.lblMinFrameRateValue = new System.Windows.Forms.Label();
      this.lblMaxFrameRateValue = new System.Windows.Forms.Label();
      this.lblMinBitRateValue = new System.Windows.Forms.Label();
      this.lblMaxBitRateValue = new System.Windows.Forms.Label();
      this.lblFrameRateOriginalValue = new System.Windows.Forms.Label();
      this.lblProfileValue = new System.Windows.Forms.Label();
      this.lblLevelValue = new System.Windows.Forms.Label();
      this.lblProfile = new System.Windows.Forms.Label();
      this.lblLevel = new System.Windows.Forms.Label();
      this.lblFrameRateOriginal = new System.Windows.Forms.Label();
      this.lblPresetValue = new System.Windows.Forms.Label();
      this.lblPreset = new System.Windows.Forms.Label();
      this.lblBitRateAVGValue = new System.Windows.Forms.Label();
      this.lblBitRateMAXValue = new System.Windows.Forms.Label();
      this.lblBitRateModeValue = new System.Windows.Forms.Label();
      this.lblBitRatePassValue = new System.Windows.Forms.Label();
      this.lblBitRateAVG = new System.Windows.Forms.Label();
      this.lblBitRateMode = new System.Windows.Forms.Label();
      this.lblBitRatePass = new System.Windows.Forms.Label();
      this.lblBitRateMAX = new System.Windows.Forms.Label();
      this.lblGopMaxLengthValue = new System.Windows.Forms.Label();
      this.lblGopMinLengthValue = new System.Windows.Forms.Label();
      this.lblGopMaxBCountValue = new System.Windows.Forms.Label();
      this.lblGopBFramesModeValue = new System.Windows.Forms.Label();
      this.lblIdrFrequencyValue = new System.Windows.Forms.Label();
      this.lblTransformModeValue = new System.Windows.Forms.Label();
      this.lblGopMaxLength = new System.Windows.Forms.Label();
      this.lblGopMinLength = new System.Windows.Forms.Label();
      this.lblGopMaxBCount = new System.Windows.Forms.Label();
      this.lblGopBFramesMode = new System.Windows.Forms.Label();
      this.lblIdrFrequency = new System.Windows.Forms.Label();
      this.lblTransformMode = new System.Windows.Forms.Label();
      this.lblBufferSize = new System.Windows.Forms.Label();
      this.lblBufferSizeValue = new System.Windows.Forms.Label();
      this.lblGopAdaptive = new System.Windows.Forms.Label();
      this.lblGopAdaptiveValue = new System.Windows.Forms.Label();
      this.lblAdaptiveQuantMode = new System.Windows.Forms.Label();
      this.lblAdaptiveQuantModeValue = new System.Windows.Forms.Label();
      this.lblQuantStrength = new System.Windows.Forms.Label();
      this.lblQuantMin = new System.Windows.Forms.Label();
      this.lblQuantMax = new System.Windows.Forms.Label();
      this.lblQuantStrengthValue = new System.Windows.Forms.Label();
      this.lblQuantMaxValue = new System.Windows.Forms.Label();
      this.lblQuantMinValue = new System.Windows.Forms.Label();
      this.lblInitialDelayValue = new System.Windows.Forms.Label();
      this.lblNumberReferenceFramesValue = new System.Windows.Forms.Label();
      this.lblInitialDelay = new System.Windows.Forms.Label();
      this.lblNumberReferenceFrames = new System.Windows.Forms.Label();
      this.lblUseI8x8InIsliceValue = new System.Windows.Forms.Label();
      this.lblUseI8x8InBsliceValue = new System.Windows.Forms.Label();
      this.lblUseI8x8InPsliceValue = new System.Windows.Forms.Label();
      this.lblMinSubpelSizeValue = new System.Windows.Forms.Label();
      this.lblRdMetricValue = new System.Windows.Forms.Label();
      this.lblUseI8x8InIslice = new System.Windows.Forms.Label();
      this.lblUseI8x8InBslice = new System.Windows.Forms.Label();
      this.lblUseI8x8InPslice = new System.Windows.Forms.Label();
      this.lblMinSubpixelSize = new System.Windows.Forms.Label();
      this.lblRdMetric = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lblFrameRate
      // 
      this.lblFrameRate.AutoSize = true;
      this.lblFrameRate.Location = new System.Drawing.Point(8, 24);
      this.lblFrameRate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblFrameRate.Name = "lblFrameRate";
      this.lblFrameRate.Size = new System.Drawing.Size(58, 15);
      this.lblFrameRate.TabIndex = 0;
      this.lblFrameRate.Text = "framerate";
      // 
      // lblFrameRateValue
      // 
      this.lblFrameRateValue.AutoSize = true;
      this.lblFrameRateValue.Location = new System.Drawing.Point(159, 24);
      this.lblFrameRateValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblFrameRateValue.Name = "lblFrameRateValue";
      this.lblFrameRateValue.Size = new System.Drawing.Size(27, 15);
      this.lblFrameRateValue.TabIndex = 1;
      this.lblFrameRateValue.Text = "----";
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // lblEncodedFramesValue
      // 
      this.lblEncodedFramesValue.AutoSize = true;
      this.lblEncodedFramesValue.Location = new System.Drawing.Point(435, 132);
      this.lblEncodedFramesValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblEncodedFramesValue.Name = "lblEncodedFramesValue";
      this.lblEncodedFramesValue.Size = new System.Drawing.Size(27, 15);
      this.lblEncodedFramesValue.TabIndex = 3;
      this.lblEncodedFramesValue.Text = "----";
      // 
      // lblEncodedFrames
      // 
      this.lblEncodedFrames.AutoSize = true;
      this.lblEncodedFrames.Location = new System.Drawing.Point(297, 132);
      this.lblEncodedFrames.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblEncodedFrames.Name = "lblEncodedFrames";
      this.lblEncodedFrames.Size = new System.Drawing.Size(92, 15);
      this.lblEncodedFrames.TabIndex = 2;
      this.lblEncodedFrames.Text = "encoded frames";
      // 
      // lblBitRateValue
      // 
      this.lblBitRateValue.AutoSize = true;
      this.lblBitRateValue.Location = new System.Drawing.Point(159, 60);
      this.lblBitRateValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBitRateValue.Name = "lblBitRateValue";
      this.lblBitRateValue.Size = new System.Drawing.Size(27, 15);
      this.lblBitRateValue.TabIndex = 5;
      this.lblBitRateValue.Text = "----";
      // 
      // lblBitRate
      // 
      this.lblBitRate.AutoSize = true;
      this.lblBitRate.Location = new System.Drawing.Point(8, 60);
      this.lblBitRate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBitRate.Name = "lblBitRate";
      this.lblBitRate.Size = new System.Drawing.Size(41, 15);
      this.lblBitRate.TabIndex = 4;
      this.lblBitRate.Text = "bitrate";
      // 
      // lblEncoderRunningValue
      // 
      this.lblEncoderRunningValue.AutoSize = true;
      this.lblEncoderRunningValue.Location = new System.Drawing.Point(435, 114);
      this.lblEncoderRunningValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblEncoderRunningValue.Name = "lblEncoderRunningValue";
      this.lblEncoderRunningValue.Size = new System.Drawing.Size(27, 15);
      this.lblEncoderRunningValue.TabIndex = 7;
      this.lblEncoderRunningValue.Text = "----";
      // 
      // lblEncoderRunning
      // 
      this.lblEncoderRunning.AutoSize = true;
      this.lblEncoderRunning.Location = new System.Drawing.Point(297, 114);
      this.lblEncoderRunning.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblEncoderRunning.Name = "lblEncoderRunning";
      this.lblEncoderRunning.Size = new System.Drawing.Size(95, 15);
      this.lblEncoderRunning.TabIndex = 6;
      this.lblEncoderRunning.Text = "encoder running";
      // 
      // btnResetValues
      // 
      this.btnResetValues.Location = new System.Drawing.Point(374, 6);
      this.btnResetValues.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.btnResetValues.Name = "btnResetValues";
      this.btnResetValues.Size = new System.Drawing.Size(88, 27);
      this.btnResetValues.TabIndex = 8;
      this.btnResetValues.Text = "reset";
      this.btnResetValues.UseVisualStyleBackColor = true;
      this.btnResetValues.Click += new System.EventHandler(this.btnResetValues_Click);
      // 
      // lblMinFrameRateValue
      // 
      this.lblMinFrameRateValue.AutoSize = true;
      this.lblMinFrameRateValue.Location = new System.Drawing.Point(297, 42);
      this.lblMinFrameRateValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblMinFrameRateValue.Name = "lblMinFrameRateValue";
      this.lblMinFrameRateValue.Size = new System.Drawing.Size(27, 15);
      this.lblMinFrameRateValue.TabIndex = 9;
      this.lblMinFrameRateValue.Text = "----";
      // 
      // lblMaxFrameRateValue
      // 
      this.lblMaxFrameRateValue.AutoSize = true;
      this.lblMaxFrameRateValue.Location = new System.Drawing.Point(392, 42);
      this.lblMaxFrameRateValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblMaxFrameRateValue.Name = "lblMaxFrameRateValue";
      this.lblMaxFrameRateValue.Size = new System.Drawing.Size(27, 15);
      this.lblMaxFrameRateValue.TabIndex = 10;
      this.lblMaxFrameRateValue.Text = "----";
      // 
      // lblMinBitRateValue
      // 
      this.lblMinBitRateValue.AutoSize = true;
      this.lblMinBitRateValue.Location = new System.Drawing.Point(297, 78);
      this.lblMinBitRateValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblMinBitRateValue.Name = "lblMinBitRateValue";
      this.lblMinBitRateValue.Size = new System.Drawing.Size(27, 15);
      this.lblMinBitRateValue.TabIndex = 11;
      this.lblMinBitRateValue.Text = "----";
      // 
      // lblMaxBitRateValue
      // 
      this.lblMaxBitRateValue.AutoSize = true;
      this.lblMaxBitRateValue.Location = new System.Drawing.Point(392, 78);
      this.lblMaxBitRateValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblMaxBitRateValue.Name = "lblMaxBitRateValue";
      this.lblMaxBitRateValue.Size = new System.Drawing.Size(27, 15);
      this.lblMaxBitRateValue.TabIndex = 12;
      this.lblMaxBitRateValue.Text = "----";
      // 
      // lblFrameRateOriginalValue
      // 
      this.lblFrameRateOriginalValue.AutoSize = true;
      this.lblFrameRateOriginalValue.Location = new System.Drawing.Point(159, 42);
      this.lblFrameRateOriginalValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblFrameRateOriginalValue.Name = "lblFrameRateOriginalValue";
      this.lblFrameRateOriginalValue.Size = new System.Drawing.Size(27, 15);
      this.lblFrameRateOriginalValue.TabIndex = 13;
      this.lblFrameRateOriginalValue.Text = "----";
      // 
      // lblProfileValue
      // 
      this.lblProfileValue.AutoSize = true;
      this.lblProfileValue.Location = new System.Drawing.Point(435, 150);
      this.lblProfileValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblProfileValue.Name = "lblProfileValue";
      this.lblProfileValue.Size = new System.Drawing.Size(27, 15);
      this.lblProfileValue.TabIndex = 14;
      this.lblProfileValue.Text = "----";
      // 
      // lblLevelValue
      // 
      this.lblLevelValue.AutoSize = true;
      this.lblLevelValue.Location = new System.Drawing.Point(435, 168);
      this.lblLevelValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLevelValue.Name = "lblLevelValue";
      this.lblLevelValue.Size = new System.Drawing.Size(27, 15);
      this.lblLevelValue.TabIndex = 15;
      this.lblLevelValue.Text = "----";
      // 
      // lblProfile
      // 
      this.lblProfile.AutoSize = true;
      this.lblProfile.Location = new System.Drawing.Point(297, 150);
      this.lblProfile.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblProfile.Name = "lblProfile";
      this.lblProfile.Size = new System.Drawing.Size(41, 15);
      this.lblProfile.TabIndex = 16;
      this.lblProfile.Text = "Profile";
      // 
      // lblLevel
      // 
      this.lblLevel.AutoSize = true;
      this.lblLevel.Location = new System.Drawing.Point(297, 168);
      this.lblLevel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLevel.Name = "lblLevel";
      this.lblLevel.Size = new System.Drawing.Size(34, 15);
      this.lblLevel.TabIndex = 17;
      this.lblLevel.Text = "Level";
      // 
      // lblFrameRateOriginal
      // 
      this.lblFrameRateOriginal.AutoSize = true;
      this.lblFrameRateOriginal.Location = new System.Drawing.Point(8, 42);
      this.lblFrameRateOriginal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblFrameRateOriginal.Name = "lblFrameRateOriginal";
      this.lblFrameRateOriginal.Size = new System.Drawing.Size(96, 15);
      this.lblFrameRateOriginal.TabIndex = 18;
      this.lblFrameRateOriginal.Text = "source framerate";
      // 
      // lblPresetValue
      // 
      this.lblPresetValue.AutoSize = true;
      this.lblPresetValue.Location = new System.Drawing.Point(159, 6);
      this.lblPresetValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblPresetValue.Name = "lblPresetValue";
      this.lblPresetValue.Size = new System.Drawing.Size(27, 15);
      this.lblPresetValue.TabIndex = 19;
      this.lblPresetValue.Text = "----";
      // 
      // lblPreset
      // 
      this.lblPreset.AutoSize = true;
      this.lblPreset.Location = new System.Drawing.Point(8, 6);
      this.lblPreset.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblPreset.Name = "lblPreset";
      this.lblPreset.Size = new System.Drawing.Size(39, 15);
      this.lblPreset.TabIndex = 20;
      this.lblPreset.Text = "Preset";
      // 
      // lblBitRateAVGValue
      // 
      this.lblBitRateAVGValue.AutoSize = true;
      this.lblBitRateAVGValue.Location = new System.Drawing.Point(159, 150);
      this.lblBitRateAVGValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBitRateAVGValue.Name = "lblBitRateAVGValue";
      this.lblBitRateAVGValue.Size = new System.Drawing.Size(27, 15);
      this.lblBitRateAVGValue.TabIndex = 21;
      this.lblBitRateAVGValue.Text = "----";
      // 
      // lblBitRateMAXValue
      // 
      this.lblBitRateMAXValue.AutoSize = true;
      this.lblBitRateMAXValue.Location = new System.Drawing.Point(159, 168);
      this.lblBitRateMAXValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBitRateMAXValue.Name = "lblBitRateMAXValue";
      this.lblBitRateMAXValue.Size = new System.Drawing.Size(27, 15);
      this.lblBitRateMAXValue.TabIndex = 23;
      this.lblBitRateMAXValue.Text = "----";
      // 
      // lblBitRateModeValue
      // 
      this.lblBitRateModeValue.AutoSize = true;
      this.lblBitRateModeValue.Location = new System.Drawing.Point(159, 186);
      this.lblBitRateModeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBitRateModeValue.Name = "lblBitRateModeValue";
      this.lblBitRateModeValue.Size = new System.Drawing.Size(27, 15);
      this.lblBitRateModeValue.TabIndex = 24;
      this.lblBitRateModeValue.Text = "----";
      // 
      // lblBitRatePassValue
      // 
      this.lblBitRatePassValue.AutoSize = true;
      this.lblBitRatePassValue.Location = new System.Drawing.Point(159, 204);
      this.lblBitRatePassValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBitRatePassValue.Name = "lblBitRatePassValue";
      this.lblBitRatePassValue.Size = new System.Drawing.Size(27, 15);
      this.lblBitRatePassValue.TabIndex = 25;
      this.lblBitRatePassValue.Text = "----";
      // 
      // lblBitRateAVG
      // 
      this.lblBitRateAVG.AutoSize = true;
      this.lblBitRateAVG.Location = new System.Drawing.Point(8, 150);
      this.lblBitRateAVG.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBitRateAVG.Name = "lblBitRateAVG";
      this.lblBitRateAVG.Size = new System.Drawing.Size(66, 15);
      this.lblBitRateAVG.TabIndex = 26;
      this.lblBitRateAVG.Text = "Bitrate AVG";
      // 
      // lblBitRateMode
      // 
      this.lblBitRateMode.AutoSize = true;
      this.lblBitRateMode.Location = new System.Drawing.Point(8, 186);
      this.lblBitRateMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBitRateMode.Name = "lblBitRateMode";
      this.lblBitRateMode.Size = new System.Drawing.Size(75, 15);
      this.lblBitRateMode.TabIndex = 28;
      this.lblBitRateMode.Text = "Bitrate Mode";
      // 
      // lblBitRatePass
      // 
      this.lblBitRatePass.AutoSize = true;
      this.lblBitRatePass.Location = new System.Drawing.Point(8, 204);
      this.lblBitRatePass.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBitRatePass.Name = "lblBitRatePass";
      this.lblBitRatePass.Size = new System.Drawing.Size(67, 15);
      this.lblBitRatePass.TabIndex = 29;
      this.lblBitRatePass.Text = "Bitrate Pass";
      // 
      // lblBitRateMAX
      // 
      this.lblBitRateMAX.AutoSize = true;
      this.lblBitRateMAX.Location = new System.Drawing.Point(8, 168);
      this.lblBitRateMAX.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBitRateMAX.Name = "lblBitRateMAX";
      this.lblBitRateMAX.Size = new System.Drawing.Size(70, 15);
      this.lblBitRateMAX.TabIndex = 32;
      this.lblBitRateMAX.Text = "Bitrate MAX";
      // 
      // lblGopMaxLengthValue
      // 
      this.lblGopMaxLengthValue.AutoSize = true;
      this.lblGopMaxLengthValue.Location = new System.Drawing.Point(159, 258);
      this.lblGopMaxLengthValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGopMaxLengthValue.Name = "lblGopMaxLengthValue";
      this.lblGopMaxLengthValue.Size = new System.Drawing.Size(27, 15);
      this.lblGopMaxLengthValue.TabIndex = 33;
      this.lblGopMaxLengthValue.Text = "----";
      // 
      // lblGopMinLengthValue
      // 
      this.lblGopMinLengthValue.AutoSize = true;
      this.lblGopMinLengthValue.Location = new System.Drawing.Point(159, 276);
      this.lblGopMinLengthValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGopMinLengthValue.Name = "lblGopMinLengthValue";
      this.lblGopMinLengthValue.Size = new System.Drawing.Size(27, 15);
      this.lblGopMinLengthValue.TabIndex = 34;
      this.lblGopMinLengthValue.Text = "----";
      // 
      // lblGopMaxBCountValue
      // 
      this.lblGopMaxBCountValue.AutoSize = true;
      this.lblGopMaxBCountValue.Location = new System.Drawing.Point(159, 294);
      this.lblGopMaxBCountValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGopMaxBCountValue.Name = "lblGopMaxBCountValue";
      this.lblGopMaxBCountValue.Size = new System.Drawing.Size(27, 15);
      this.lblGopMaxBCountValue.TabIndex = 35;
      this.lblGopMaxBCountValue.Text = "----";
      // 
      // lblGopBFramesModeValue
      // 
      this.lblGopBFramesModeValue.AutoSize = true;
      this.lblGopBFramesModeValue.Location = new System.Drawing.Point(159, 312);
      this.lblGopBFramesModeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGopBFramesModeValue.Name = "lblGopBFramesModeValue";
      this.lblGopBFramesModeValue.Size = new System.Drawing.Size(27, 15);
      this.lblGopBFramesModeValue.TabIndex = 36;
      this.lblGopBFramesModeValue.Text = "----";
      // 
      // lblIdrFrequencyValue
      // 
      this.lblIdrFrequencyValue.AutoSize = true;
      this.lblIdrFrequencyValue.Location = new System.Drawing.Point(159, 330);
      this.lblIdrFrequencyValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblIdrFrequencyValue.Name = "lblIdrFrequencyValue";
      this.lblIdrFrequencyValue.Size = new System.Drawing.Size(27, 15);
      this.lblIdrFrequencyValue.TabIndex = 37;
      this.lblIdrFrequencyValue.Text = "----";
      // 
      // lblTransformModeValue
      // 
      this.lblTransformModeValue.AutoSize = true;
      this.lblTransformModeValue.Location = new System.Drawing.Point(159, 348);
      this.lblTransformModeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblTransformModeValue.Name = "lblTransformModeValue";
      this.lblTransformModeValue.Size = new System.Drawing.Size(27, 15);
      this.lblTransformModeValue.TabIndex = 38;
      this.lblTransformModeValue.Text = "----";
      // 
      // lblGopMaxLength
      // 
      this.lblGopMaxLength.AutoSize = true;
      this.lblGopMaxLength.Location = new System.Drawing.Point(8, 258);
      this.lblGopMaxLength.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGopMaxLength.Name = "lblGopMaxLength";
      this.lblGopMaxLength.Size = new System.Drawing.Size(94, 15);
      this.lblGopMaxLength.TabIndex = 39;
      this.lblGopMaxLength.Text = "GOP max length";
      // 
      // lblGopMinLength
      // 
      this.lblGopMinLength.AutoSize = true;
      this.lblGopMinLength.Location = new System.Drawing.Point(8, 276);
      this.lblGopMinLength.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGopMinLength.Name = "lblGopMinLength";
      this.lblGopMinLength.Size = new System.Drawing.Size(92, 15);
      this.lblGopMinLength.TabIndex = 40;
      this.lblGopMinLength.Text = "GOP min length";
      // 
      // lblGopMaxBCount
      // 
      this.lblGopMaxBCount.AutoSize = true;
      this.lblGopMaxBCount.Location = new System.Drawing.Point(8, 294);
      this.lblGopMaxBCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGopMaxBCount.Name = "lblGopMaxBCount";
      this.lblGopMaxBCount.Size = new System.Drawing.Size(101, 15);
      this.lblGopMaxBCount.TabIndex = 41;
      this.lblGopMaxBCount.Text = "GOP max B count";
      // 
      // lblGopBFramesMode
      // 
      this.lblGopBFramesMode.AutoSize = true;
      this.lblGopBFramesMode.Location = new System.Drawing.Point(8, 312);
      this.lblGopBFramesMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGopBFramesMode.Name = "lblGopBFramesMode";
      this.lblGopBFramesMode.Size = new System.Drawing.Size(114, 15);
      this.lblGopBFramesMode.TabIndex = 42;
      this.lblGopBFramesMode.Text = "GOP B frames mode";
      // 
      // lblIdrFrequency
      // 
      this.lblIdrFrequency.AutoSize = true;
      this.lblIdrFrequency.Location = new System.Drawing.Point(8, 330);
      this.lblIdrFrequency.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblIdrFrequency.Name = "lblIdrFrequency";
      this.lblIdrFrequency.Size = new System.Drawing.Size(81, 15);
      this.lblIdrFrequency.TabIndex = 43;
      this.lblIdrFrequency.Text = "IDR frequency";
      // 
      // lblTransformMode
      // 
      this.lblTransformMode.AutoSize = true;
      this.lblTransformMode.Location = new System.Drawing.Point(8, 348);
      this.lblTransformMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblTransformMode.Name = "lblTransformMode";
      this.lblTransformMode.Size = new System.Drawing.Size(94, 15);
      this.lblTransformMode.TabIndex = 44;
      this.lblTransformMode.Text = "Transform mode";
      // 
      // lblBufferSize
      // 
      this.lblBufferSize.AutoSize = true;
      this.lblBufferSize.Location = new System.Drawing.Point(8, 222);
      this.lblBufferSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBufferSize.Name = "lblBufferSize";
      this.lblBufferSize.Size = new System.Drawing.Size(61, 15);
      this.lblBufferSize.TabIndex = 30;
      this.lblBufferSize.Text = "Buffer size";
      // 
      // lblBufferSizeValue
      // 
      this.lblBufferSizeValue.AutoSize = true;
      this.lblBufferSizeValue.Location = new System.Drawing.Point(159, 222);
      this.lblBufferSizeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblBufferSizeValue.Name = "lblBufferSizeValue";
      this.lblBufferSizeValue.Size = new System.Drawing.Size(27, 15);
      this.lblBufferSizeValue.TabIndex = 31;
      this.lblBufferSizeValue.Text = "----";
      // 
      // lblGopAdaptive
      // 
      this.lblGopAdaptive.AutoSize = true;
      this.lblGopAdaptive.Location = new System.Drawing.Point(8, 240);
      this.lblGopAdaptive.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGopAdaptive.Name = "lblGopAdaptive";
      this.lblGopAdaptive.Size = new System.Drawing.Size(81, 15);
      this.lblGopAdaptive.TabIndex = 45;
      this.lblGopAdaptive.Text = "GOP Adaptive";
      // 
      // lblGopAdaptiveValue
      // 
      this.lblGopAdaptiveValue.AutoSize = true;
      this.lblGopAdaptiveValue.Location = new System.Drawing.Point(159, 240);
      this.lblGopAdaptiveValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGopAdaptiveValue.Name = "lblGopAdaptiveValue";
      this.lblGopAdaptiveValue.Size = new System.Drawing.Size(27, 15);
      this.lblGopAdaptiveValue.TabIndex = 46;
      this.lblGopAdaptiveValue.Text = "----";
      // 
      // lblAdaptiveQuantMode
      // 
      this.lblAdaptiveQuantMode.AutoSize = true;
      this.lblAdaptiveQuantMode.Location = new System.Drawing.Point(8, 78);
      this.lblAdaptiveQuantMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblAdaptiveQuantMode.Name = "lblAdaptiveQuantMode";
      this.lblAdaptiveQuantMode.Size = new System.Drawing.Size(72, 15);
      this.lblAdaptiveQuantMode.TabIndex = 47;
      this.lblAdaptiveQuantMode.Text = "quant mode";
      // 
      // lblAdaptiveQuantModeValue
      // 
      this.lblAdaptiveQuantModeValue.AutoSize = true;
      this.lblAdaptiveQuantModeValue.Location = new System.Drawing.Point(159, 78);
      this.lblAdaptiveQuantModeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblAdaptiveQuantModeValue.Name = "lblAdaptiveQuantModeValue";
      this.lblAdaptiveQuantModeValue.Size = new System.Drawing.Size(27, 15);
      this.lblAdaptiveQuantModeValue.TabIndex = 48;
      this.lblAdaptiveQuantModeValue.Text = "----";
      // 
      // lblQuantStrength
      // 
      this.lblQuantStrength.AutoSize = true;
      this.lblQuantStrength.Location = new System.Drawing.Point(8, 96);
      this.lblQuantStrength.Name = "lblQuantStrength";
      this.lblQuantStrength.Size = new System.Drawing.Size(85, 15);
      this.lblQuantStrength.TabIndex = 49;
      this.lblQuantStrength.Text = "quant strength";
      // 
      // lblQuantMin
      // 
      this.lblQuantMin.AutoSize = true;
      this.lblQuantMin.Location = new System.Drawing.Point(8, 114);
      this.lblQuantMin.Name = "lblQuantMin";
      this.lblQuantMin.Size = new System.Drawing.Size(62, 15);
      this.lblQuantMin.TabIndex = 50;
      this.lblQuantMin.Text = "quant min";
      // 
      // lblQuantMax
      // 
      this.lblQuantMax.AutoSize = true;
      this.lblQuantMax.Location = new System.Drawing.Point(8, 132);
      this.lblQuantMax.Name = "lblQuantMax";
      this.lblQuantMax.Size = new System.Drawing.Size(64, 15);
      this.lblQuantMax.TabIndex = 51;
      this.lblQuantMax.Text = "quant max";
      // 
      // lblQuantStrengthValue
      // 
      this.lblQuantStrengthValue.AutoSize = true;
      this.lblQuantStrengthValue.Location = new System.Drawing.Point(159, 96);
      this.lblQuantStrengthValue.Name = "lblQuantStrengthValue";
      this.lblQuantStrengthValue.Size = new System.Drawing.Size(27, 15);
      this.lblQuantStrengthValue.TabIndex = 52;
      this.lblQuantStrengthValue.Text = "----";
      // 
      // lblQuantMaxValue
      // 
      this.lblQuantMaxValue.AutoSize = true;
      this.lblQuantMaxValue.Location = new System.Drawing.Point(159, 132);
      this.lblQuantMaxValue.Name = "lblQuantMaxValue";
      this.lblQuantMaxValue.Size = new System.Drawing.Size(27, 15);
      this.lblQuantMaxValue.TabIndex = 53;
      this.lblQuantMaxValue.Text = "----";
      // 
      // lblQuantMinValue
      // 
      this.lblQuantMinValue.AutoSize = true;
      this.lblQuantMinValue.Location = new System.Drawing.Point(159, 114);
      this.lblQuantMinValue.Name = "lblQuantMinValue";
      this.lblQuantMinValue.Size = new System.Drawing.Size(27, 15);
      this.lblQuantMinValue.TabIndex = 54;
      this.lblQuantMinValue.Text = "----";
      // 
      // lblInitialDelayValue
      // 
      this.lblInitialDelayValue.AutoSize = true;
      this.lblInitialDelayValue.Location = new System.Drawing.Point(435, 276);
      this.lblInitialDelayValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblInitialDelayValue.Name = "lblInitialDelayValue";
      this.lblInitialDelayValue.Size = new System.Drawing.Size(27, 15);
      this.lblInitialDelayValue.TabIndex = 55;
      this.lblInitialDelayValue.Text = "----";
      // 
      // lblNumberReferenceFramesValue
      // 
      this.lblNumberReferenceFramesValue.AutoSize = true;
      this.lblNumberReferenceFramesValue.Location = new System.Drawing.Point(435, 294);
      this.lblNumberReferenceFramesValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblNumberReferenceFramesValue.Name = "lblNumberReferenceFramesValue";
      this.lblNumberReferenceFramesValue.Size = new System.Drawing.Size(27, 15);
      this.lblNumberReferenceFramesValue.TabIndex = 56;
      this.lblNumberReferenceFramesValue.Text = "----";
      // 
      // lblInitialDelay
      // 
      this.lblInitialDelay.AutoSize = true;
      this.lblInitialDelay.Location = new System.Drawing.Point(297, 276);
      this.lblInitialDelay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblInitialDelay.Name = "lblInitialDelay";
      this.lblInitialDelay.Size = new System.Drawing.Size(67, 15);
      this.lblInitialDelay.TabIndex = 57;
      this.lblInitialDelay.Text = "initial delay";
      // 
      // lblNumberReferenceFrames
      // 
      this.lblNumberReferenceFrames.AutoSize = true;
      this.lblNumberReferenceFrames.Location = new System.Drawing.Point(297, 294);
      this.lblNumberReferenceFrames.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblNumberReferenceFrames.Name = "lblNumberReferenceFrames";
      this.lblNumberReferenceFrames.Size = new System.Drawing.Size(95, 15);
      this.lblNumberReferenceFrames.TabIndex = 58;
      this.lblNumberReferenceFrames.Text = "reference frames";
      // 
      // lblUseI8x8InIsliceValue
      // 
      this.lblUseI8x8InIsliceValue.AutoSize = true;
      this.lblUseI8x8InIsliceValue.Location = new System.Drawing.Point(435, 258);
      this.lblUseI8x8InIsliceValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblUseI8x8InIsliceValue.Name = "lblUseI8x8InIsliceValue";
      this.lblUseI8x8InIsliceValue.Size = new System.Drawing.Size(27, 15);
      this.lblUseI8x8InIsliceValue.TabIndex = 59;
      this.lblUseI8x8InIsliceValue.Text = "----";
      // 
      // lblUseI8x8InBsliceValue
      // 
      this.lblUseI8x8InBsliceValue.AutoSize = true;
      this.lblUseI8x8InBsliceValue.Location = new System.Drawing.Point(435, 240);
      this.lblUseI8x8InBsliceValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblUseI8x8InBsliceValue.Name = "lblUseI8x8InBsliceValue";
      this.lblUseI8x8InBsliceValue.Size = new System.Drawing.Size(27, 15);
      this.lblUseI8x8InBsliceValue.TabIndex = 60;
      this.lblUseI8x8InBsliceValue.Text = "----";
      // 
      // lblUseI8x8InPsliceValue
      // 
      this.lblUseI8x8InPsliceValue.AutoSize = true;
      this.lblUseI8x8InPsliceValue.Location = new System.Drawing.Point(435, 222);
      this.lblUseI8x8InPsliceValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblUseI8x8InPsliceValue.Name = "lblUseI8x8InPsliceValue";
      this.lblUseI8x8InPsliceValue.Size = new System.Drawing.Size(27, 15);
      this.lblUseI8x8InPsliceValue.TabIndex = 61;
      this.lblUseI8x8InPsliceValue.Text = "----";
      // 
      // lblMinSubpelSizeValue
      // 
      this.lblMinSubpelSizeValue.AutoSize = true;
      this.lblMinSubpelSizeValue.Location = new System.Drawing.Point(435, 204);
      this.lblMinSubpelSizeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblMinSubpelSizeValue.Name = "lblMinSubpelSizeValue";
      this.lblMinSubpelSizeValue.Size = new System.Drawing.Size(27, 15);
      this.lblMinSubpelSizeValue.TabIndex = 62;
      this.lblMinSubpelSizeValue.Text = "----";
      // 
      // lblRdMetricValue
      // 
      this.lblRdMetricValue.AutoSize = true;
      this.lblRdMetricValue.Location = new System.Drawing.Point(435, 186);
      this.lblRdMetricValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRdMetricValue.Name = "lblRdMetricValue";
      this.lblRdMetricValue.Size = new System.Drawing.Size(27, 15);
      this.lblRdMetricValue.TabIndex = 63;
      this.lblRdMetricValue.Text = "----";
      // 
      // lblUseI8x8InIslice
      // 
      this.lblUseI8x8InIslice.AutoSize = true;
      this.lblUseI8x8InIslice.Location = new System.Drawing.Point(297, 258);
      this.lblUseI8x8InIslice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblUseI8x8InIslice.Name = "lblUseI8x8InIslice";
      this.lblUseI8x8InIslice.Size = new System.Drawing.Size(66, 15);
      this.lblUseI8x8InIslice.TabIndex = 64;
      this.lblUseI8x8InIslice.Text = "i8 x 8 I slice";
      // 
      // lblUseI8x8InBslice
      // 
      this.lblUseI8x8InBslice.AutoSize = true;
      this.lblUseI8x8InBslice.Location = new System.Drawing.Point(297, 240);
      this.lblUseI8x8InBslice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblUseI8x8InBslice.Name = "lblUseI8x8InBslice";
      this.lblUseI8x8InBslice.Size = new System.Drawing.Size(70, 15);
      this.lblUseI8x8InBslice.TabIndex = 65;
      this.lblUseI8x8InBslice.Text = "i8 x 8 B slice";
      // 
      // lblUseI8x8InPslice
      // 
      this.lblUseI8x8InPslice.AutoSize = true;
      this.lblUseI8x8InPslice.Location = new System.Drawing.Point(297, 222);
      this.lblUseI8x8InPslice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblUseI8x8InPslice.Name = "lblUseI8x8InPslice";
      this.lblUseI8x8InPslice.Size = new System.Drawing.Size(70, 15);
      this.lblUseI8x8InPslice.TabIndex = 66;
      this.lblUseI8x8InPslice.Text = "i8 x 8 P slice";
      // 
      // lblMinSubpixelSize
      // 
      this.lblMinSubpixelSize.AutoSize = true;
      this.lblMinSubpixelSize.Location = new System.Drawing.Point(297, 204);
      this.lblMinSubpixelSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblMinSubpixelSize.Name = "lblMinSubpixelSize";
      this.lblMinSubpixelSize.Size = new System.Drawing.Size(97, 15);
      this.lblMinSubpixelSize.TabIndex = 67;
      this.lblMinSubpixelSize.Text = "min subpixel size";
      // 
      // lblRdMetric
      // 
      this.lblRdMetric.AutoSize = true;
      this.lblRdMetric.Location = new System.Drawing.Point(297, 186);
      this.lblRdMetric.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRdMetric.Name = "lblRdMetric";
      this.lblRdMetric.Size = new System.Drawing.Size(55, 15);
      this.lblRdMetric.TabIndex = 68;
      this.lblRdMetric.Text = "rd metric";
      // 
      // frmVCRRecordingStatus
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(584, 373);
      this.Controls.Add(this.lblRdMetric);
      this.Controls.Add(this.lblMinSubpixelSize);
      this.Controls.Add(this.lblUseI8x8InPslice);
      this.Controls.Add(this.lblUseI8x8InBslice);
      this.Controls.Add(this.lblUseI8x8InIslice);
      this.Controls.Add(this.lblRdMetricValue);
      this.Controls.Add(this.lblMinSubpelSizeValue);
      this.Controls.Add(this.lblUseI8x8InPsliceValue);
      this.Controls.Add(this.lblUseI8x8InBsliceValue);
      this.Controls.Add(this.lblUseI8x8InIsliceValue);
      this.Controls.Add(this.lblNumberReferenceFrames);
      this.Controls.Add(this.lblInitialDelay);
      this.Controls.Add(this.lblNumberReferenceFramesValue);
      this.Controls.Add(this.lblInitialDelayValue);
      this.Controls.Add(this.lblQuantMinValue);
      this.Controls.Add(this.lblQuantMaxValue);
      this.Controls.Add(this.lblQuantStrengthValue);
      this.Controls.Add(this.lblQuantMax);
      this.Controls.Add(this.lblQuantMin);
      this.Controls.Add(this.lblQuantStrength);
      this.Controls.Add(this.lblAdaptiveQuantModeValue);
      this.Controls.Add(this.lblAdaptiveQuantMode);
      this.Controls.Add(this.lblGopAdaptiveValue);
      this.Controls.Add(this.lblGopAdaptive);
      this.Controls.Add(this.lblTransformMode);
      this.Controls.Add(this.lblIdrFrequency);
      this.Controls.Add(this.lblGopBFramesMode);
      this.Controls.Add(this.lblGopMaxBCount);
      this.Controls.Add(this.lblGopMinLength);
      this.Controls.Add(this.lblGopMaxLength);
      this.Controls.Add(this.lblTransformModeValue);
      this.Controls.Add(this.lblBufferSize);
      this.Controls.Add(this.lblBufferSizeValue);
      this.Controls.Add(this.lblIdrFrequencyValue);
      this.Controls.Add(this.lblGopBFramesModeValue);
      this.Controls.Add(this.lblGopMaxBCountValue);
      this.Controls.Add(this.lblGopMinLengthValue);
      this.Controls.Add(this.lblGopMaxLengthValue);
      this.Controls.Add(this.lblBitRateMAX);
      this.Controls.Add(this.lblBitRatePass);
      this.Controls.Add(this.lblBitRateMode);
      this.Controls.Add(this.lblBitRateAVG);
      this.Controls.Add(this.lblBitRatePassValue);
      this.Controls.Add(this.lblBitRateModeValue);
      this.Controls.Add(this.lblBitRateMAXValue);
      this.Controls.Add(this.lblBitRateAVGValue);
      this.Controls.Add(this.lblPreset);
      this.Controls.Add(this.lblPresetValue);
      this.Controls.Add(this.lblFrameRateOriginal);
      this.Controls.Add(this.lblLevel);
      this.Controls.Add(this.lblProfile);
      this.Controls.Add(this.lblLevelValue);
      this.Controls.Add(this.lblProfileValue);
      this.Controls.Add(this.lblFrameRateOriginalValue);
      this.Controls.Add(this.lblMaxBitRateValue);
      this.Controls.Add(this.lblMinBitRateValue);
      this.Controls.Add(this.lblMaxFrameRateValue);
      this.Controls.Add(this.lblMinFrameRateValue);
      this.Controls.Add(this.btnResetValues);
      this.Controls.Add(this.lblEncoderRunningValue);
      this.Controls.Add(this.lblEncoderRunning);
      this.Controls.Add(this.lblBitRateValue);
      this.Controls.Add(this.lblBitRate);
      this.Controls.Add(this.lblEncodedFramesValue);
      this.Controls.Add(this.lblEncodedFrames);
      this.Controls.Add(this.lblFrameRateValue);
      this.Controls.Add(this.lblFrameRate);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.MaximizeBox = false;
      this.Name = "frmVCRRecordingStatus";
      this.Text = "Recording status";
      this.Load += new System.EventHandler(this.frmVCRRecordingStatus_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
