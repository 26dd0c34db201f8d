/*
 * A Windows Forms dialog shows details of the clip loaded in a player object and lets the user
 * change its picture settings, playback rate and aspect ratio while it plays. The constructor
 * takes a snapshot of the player's current values. The Load handler fills the read-only boxes and
 * sets the sliders from that snapshot. Each slider's Scroll handler writes its value straight to
 * the player, so OK only closes the dialog and Cancel writes the snapshot back. Most handlers then
 * call RefreshIfPaused, which runs a paused or stopped graph through a Stop and Pause cycle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Tech;

public class dlgVideoProp : System.Windows.Forms.Form
{
    private clsElecardPlayer	m_player;

    /// <summary>
    /// Snapshot values taken in the constructor; Load sets the sliders from them and Cancel
    /// restores them to the player.
    /// </summary>
    private int					m_brightness;
    private int					m_contrast;
    private int					m_saturation;
    private int					m_hue;

    /// <summary>
    /// The sliders hold these scaled as integers: gamma times 1000 and playback rate times 10.
    /// </summary>
    private double				m_gamma;
    private double				m_playbackRate;

    /// <summary>
    /// The constructor sets m_aspectRatio to X divided by Y; for example, 16 and 9 give 1.777…, and
    /// the slider holds 100 times that.
    /// </summary>
    private double				m_videoAspectX;
    private double				m_videoAspectY;
    private double				m_aspectRatio;

    private Label				lblVideoDecoderName;
    private TextBox				txtVideoDecoderName;
    private TextBox				txtAudioDecoderName;
    private Label				lblAudioDecoderName;
    private TrackBar			sliBrightness;
    private Label				lblBrightness;
    private Label				lblGamma;
    private TrackBar			sliSaturation;
    private Label				lblSaturation;
    private TrackBar			sliHue;
    private Label				lblHue;
    private TrackBar			sliPlaybackRate;
    private Label				lblPlaybackRate;
    private Button				btnOK;
    private Button				btnCancel;
    private Label				lblClipName;
    private TrackBar			sliAspectRatio;
    private Label				lblAspectRatio;
    private Button				btnShowFilterGraph;
    private Label				lblTimeTotal;
    private System.ComponentModel.Container components = null;
    private TextBox				txtVideoFile;
    private TextBox				txtDuration;
    private Button				btnSetDefaultValues;
    private TrackBar			sliGamma;
    private TextBox				txtSize;
    private Label				lblSize;
    private TextBox				txtBrightness;
    private TextBox				txtSaturation;
    private TextBox				txtHue;
    private TextBox				txtPlaybackRate;
    private TextBox				txtAspectRatio;
    private TrackBar			sliContrast;
    private TextBox				txtContrast;
    private Label				lblContrast;
    private TextBox				txtGamma;

    /// <summary>
    /// The player is read at once, so it must be non-null and already hold a clip when the dialog
    /// is built.
    /// </summary>
    public dlgVideoProp(clsElecardPlayer player)
    {
        ///
        /// Required for Windows Form Designer support
        ///
        InitializeComponent();

        m_player		= player;

        m_brightness	= m_player.Brightness;
        m_contrast		= m_player.Contrast;
        m_saturation	= m_player.Saturation;
        m_hue			= m_player.Hue;
        m_gamma			= m_player.Gamma;
        m_playbackRate	= m_player.PlaybackRate;

        m_videoAspectX	= m_player.Video_AspectX;
        m_videoAspectY	= m_player.Video_AspectY;
        // If Video_AspectY is 0, this double division gives infinity or NaN rather than throwing.
        m_aspectRatio	= m_videoAspectX / m_videoAspectY;
    }

    ///
    /// Clean up any resources being used.
    ///
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    ///
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    ///
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgVideoProp));
        this.lblVideoDecoderName = new System.Windows.Forms.Label();
        this.txtVideoDecoderName = new System.Windows.Forms.TextBox();
        this.txtAudioDecoderName = new System.Windows.Forms.TextBox();
        this.lblAudioDecoderName = new System.Windows.Forms.Label();
        this.txtDuration = new System.Windows.Forms.TextBox();
        this.sliBrightness = new System.Windows.Forms.TrackBar();
        this.lblBrightness = new System.Windows.Forms.Label();
        this.sliGamma = new System.Windows.Forms.TrackBar();
        this.lblGamma = new System.Windows.Forms.Label();
        this.sliSaturation = new System.Windows.Forms.TrackBar();
        this.lblSaturation = new System.Windows.Forms.Label();
        this.sliHue = new System.Windows.Forms.TrackBar();
        this.lblHue = new System.Windows.Forms.Label();
        this.sliPlaybackRate = new System.Windows.Forms.TrackBar();
        this.lblPlaybackRate = new System.Windows.Forms.Label();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.txtVideoFile = new System.Windows.Forms.TextBox();
        this.lblClipName = new System.Windows.Forms.Label();
        this.sliAspectRatio = new System.Windows.Forms.TrackBar();
        this.lblAspectRatio = new System.Windows.Forms.Label();
        this.btnShowFilterGraph = new System.Windows.Forms.Button();
        this.lblTimeTotal = new System.Windows.Forms.Label();
        this.btnSetDefaultValues = new System.Windows.Forms.Button();
        this.txtSize = new System.Windows.Forms.TextBox();
        this.lblSize = new System.Windows.Forms.Label();
        this.txtBrightness = new System.Windows.Forms.TextBox();
        this.txtGamma = new System.Windows.Forms.TextBox();
        this.txtPlaybackRate = new System.Windows.Forms.TextBox();
        this.txtSaturation = new System.Windows.Forms.TextBox();
        this.txtHue = new System.Windows.Forms.TextBox();
        this.txtAspectRatio = new System.Windows.Forms.TextBox();
        this.sliContrast = new System.Windows.Forms.TrackBar();
        this.txtContrast = new System.Windows.Forms.TextBox();
        this.lblContrast = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.sliBrightness)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliGamma)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliSaturation)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliHue)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliPlaybackRate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliAspectRatio)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliContrast)).BeginInit();
        this.SuspendLayout();
        // 
        // lblVideoDecoderName
        // 
        this.lblVideoDecoderName.Location = new System.Drawing.Point(8, 35);
        this.lblVideoDecoderName.Name = "lblVideoDecoderName";
        this.lblVideoDecoderName.Size = new System.Drawing.Size(152, 16);
        this.lblVideoDecoderName.TabIndex = 0;
        this.lblVideoDecoderName.Text = "Video decoder:";
        this.lblVideoDecoderName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtVideoDecoderName
        // 
        this.txtVideoDecoderName.Location = new System.Drawing.Point(168, 32);
        this.txtVideoDecoderName.Name = "txtVideoDecoderName";
        this.txtVideoDecoderName.ReadOnly = true;
        this.txtVideoDecoderName.Size = new System.Drawing.Size(360, 20);
        this.txtVideoDecoderName.TabIndex = 1;
        this.txtVideoDecoderName.TabStop = false;
        // 
        // txtAudioDecoderName
        // 
        this.txtAudioDecoderName.Location = new System.Drawing.Point(168, 56);
        this.txtAudioDecoderName.Name = "txtAudioDecoderName";
        this.txtAudioDecoderName.ReadOnly = true;
        this.txtAudioDecoderName.Size = new System.Drawing.Size(360, 20);
        this.txtAudioDecoderName.TabIndex = 2;
        this.txtAudioDecoderName.TabStop = false;
        // 
        // lblAudioDecoderName
        // 
        this.lblAudioDecoderName.Location = new System.Drawing.Point(8, 59);
        this.lblAudioDecoderName.Name = "lblAudioDecoderName";
        this.lblAudioDecoderName.Size = new System.Drawing.Size(152, 16);
        this.lblAudioDecoderName.TabIndex = 3;
        this.lblAudioDecoderName.Text = "Audio decoder:";
        this.lblAudioDecoderName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtDuration
        // 
        this.txtDuration.Location = new System.Drawing.Point(168, 80);
        this.txtDuration.Name = "txtDuration";
        this.txtDuration.ReadOnly = true;
        this.txtDuration.Size = new System.Drawing.Size(120, 20);
        this.txtDuration.TabIndex = 4;
        this.txtDuration.TabStop = false;
        // 
        // sliBrightness
        // 
        this.sliBrightness.AutoSize = false;
        this.sliBrightness.Location = new System.Drawing.Point(164, 136);
        this.sliBrightness.Maximum = 100;
        this.sliBrightness.Minimum = -100;
        this.sliBrightness.Name = "sliBrightness";
        this.sliBrightness.Size = new System.Drawing.Size(129, 16);
        this.sliBrightness.TabIndex = 0;
        this.sliBrightness.TickFrequency = 10;
        this.sliBrightness.Scroll += new System.EventHandler(this.sliBrightness_Scroll);
        // 
        // lblBrightness
        // 
        this.lblBrightness.Location = new System.Drawing.Point(8, 136);
        this.lblBrightness.Name = "lblBrightness";
        this.lblBrightness.Size = new System.Drawing.Size(152, 16);
        this.lblBrightness.TabIndex = 7;
        this.lblBrightness.Text = "Brightness:";
        this.lblBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // sliGamma
        // 
        this.sliGamma.AutoSize = false;
        this.sliGamma.Location = new System.Drawing.Point(164, 232);
        this.sliGamma.Maximum = 10000;
        this.sliGamma.Minimum = 5;
        this.sliGamma.Name = "sliGamma";
        this.sliGamma.Size = new System.Drawing.Size(129, 16);
        this.sliGamma.SmallChange = 50;
        this.sliGamma.TabIndex = 1;
        this.sliGamma.TickFrequency = 500;
        this.sliGamma.Value = 1000;
        this.sliGamma.Scroll += new System.EventHandler(this.sliGamma_Scroll);
        // 
        // lblGamma
        // 
        this.lblGamma.Location = new System.Drawing.Point(8, 232);
        this.lblGamma.Name = "lblGamma";
        this.lblGamma.Size = new System.Drawing.Size(152, 16);
        this.lblGamma.TabIndex = 9;
        this.lblGamma.Text = "Gamma:";
        this.lblGamma.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // sliSaturation
        // 
        this.sliSaturation.AutoSize = false;
        this.sliSaturation.Location = new System.Drawing.Point(164, 184);
        this.sliSaturation.Maximum = 180;
        this.sliSaturation.Minimum = -180;
        this.sliSaturation.Name = "sliSaturation";
        this.sliSaturation.Size = new System.Drawing.Size(129, 16);
        this.sliSaturation.TabIndex = 2;
        this.sliSaturation.TickFrequency = 18;
        this.sliSaturation.Scroll += new System.EventHandler(this.sliSaturation_Scroll);
        // 
        // lblSaturation
        // 
        this.lblSaturation.Location = new System.Drawing.Point(8, 184);
        this.lblSaturation.Name = "lblSaturation";
        this.lblSaturation.Size = new System.Drawing.Size(152, 16);
        this.lblSaturation.TabIndex = 11;
        this.lblSaturation.Text = "Saturation:";
        this.lblSaturation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // sliHue
        // 
        this.sliHue.AutoSize = false;
        this.sliHue.Location = new System.Drawing.Point(164, 208);
        this.sliHue.Maximum = 100;
        this.sliHue.Minimum = -100;
        this.sliHue.Name = "sliHue";
        this.sliHue.Size = new System.Drawing.Size(129, 16);
        this.sliHue.TabIndex = 3;
        this.sliHue.TickFrequency = 10;
        this.sliHue.Scroll += new System.EventHandler(this.sliHue_Scroll);
        // 
        // lblHue
        // 
        this.lblHue.Location = new System.Drawing.Point(8, 208);
        this.lblHue.Name = "lblHue";
        this.lblHue.Size = new System.Drawing.Size(152, 16);
        this.lblHue.TabIndex = 13;
        this.lblHue.Text = "Hue:";
        this.lblHue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // sliPlaybackRate
        // 
        this.sliPlaybackRate.AutoSize = false;
        this.sliPlaybackRate.Location = new System.Drawing.Point(164, 256);
        this.sliPlaybackRate.Maximum = 100;
        this.sliPlaybackRate.Name = "sliPlaybackRate";
        this.sliPlaybackRate.Size = new System.Drawing.Size(129, 16);
        this.sliPlaybackRate.TabIndex = 4;
        this.sliPlaybackRate.TickFrequency = 5;
        this.sliPlaybackRate.Value = 10;
        this.sliPlaybackRate.Scroll += new System.EventHandler(this.sliPlaybackRate_Scroll);
        // 
        // lblPlaybackRate
        // 
        this.lblPlaybackRate.Location = new System.Drawing.Point(8, 256);
        this.lblPlaybackRate.Name = "lblPlaybackRate";
        this.lblPlaybackRate.Size = new System.Drawing.Size(152, 16);
        this.lblPlaybackRate.TabIndex = 15;
        this.lblPlaybackRate.Text = "Playback rate:";
        this.lblPlaybackRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // btnOK
        // 
        this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
        this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
        this.btnOK.Location = new System.Drawing.Point(472, 272);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(58, 38);
        this.btnOK.TabIndex = 16;
        this.btnOK.UseVisualStyleBackColor = false;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.BackColor = System.Drawing.SystemColors.ControlLight;
        this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
        this.btnCancel.Location = new System.Drawing.Point(406, 272);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(58, 38);
        this.btnCancel.TabIndex = 17;
        this.btnCancel.UseVisualStyleBackColor = false;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // txtVideoFile
        // 
        this.txtVideoFile.Location = new System.Drawing.Point(168, 8);
        this.txtVideoFile.Name = "txtVideoFile";
        this.txtVideoFile.ReadOnly = true;
        this.txtVideoFile.Size = new System.Drawing.Size(360, 20);
        this.txtVideoFile.TabIndex = 18;
        this.txtVideoFile.TabStop = false;
        // 
        // lblClipName
        // 
        this.lblClipName.Location = new System.Drawing.Point(8, 11);
        this.lblClipName.Name = "lblClipName";
        this.lblClipName.Size = new System.Drawing.Size(152, 16);
        this.lblClipName.TabIndex = 19;
        this.lblClipName.Text = "Video file:";
        this.lblClipName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // sliAspectRatio
        // 
        this.sliAspectRatio.AutoSize = false;
        this.sliAspectRatio.Location = new System.Drawing.Point(164, 280);
        this.sliAspectRatio.Maximum = 200;
        this.sliAspectRatio.Name = "sliAspectRatio";
        this.sliAspectRatio.Size = new System.Drawing.Size(129, 16);
        this.sliAspectRatio.TabIndex = 5;
        this.sliAspectRatio.TickFrequency = 10;
        this.sliAspectRatio.Value = 100;
        this.sliAspectRatio.Scroll += new System.EventHandler(this.sliAspectRatio_Scroll);
        // 
        // lblAspectRatio
        // 
        this.lblAspectRatio.Location = new System.Drawing.Point(8, 280);
        this.lblAspectRatio.Name = "lblAspectRatio";
        this.lblAspectRatio.Size = new System.Drawing.Size(152, 16);
        this.lblAspectRatio.TabIndex = 21;
        this.lblAspectRatio.Text = "Aspect ratio:";
        this.lblAspectRatio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // btnShowFilterGraph
        // 
        this.btnShowFilterGraph.BackColor = System.Drawing.SystemColors.ControlLight;
        this.btnShowFilterGraph.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnShowFilterGraph.Location = new System.Drawing.Point(376, 136);
        this.btnShowFilterGraph.Name = "btnShowFilterGraph";
        this.btnShowFilterGraph.Size = new System.Drawing.Size(152, 20);
        this.btnShowFilterGraph.TabIndex = 6;
        this.btnShowFilterGraph.Text = "Show filter graph";
        this.btnShowFilterGraph.UseVisualStyleBackColor = false;
        this.btnShowFilterGraph.Click += new System.EventHandler(this.btnShowFilterGraph_Click);
        // 
        // lblTimeTotal
        // 
        this.lblTimeTotal.Location = new System.Drawing.Point(8, 83);
        this.lblTimeTotal.Name = "lblTimeTotal";
        this.lblTimeTotal.Size = new System.Drawing.Size(152, 16);
        this.lblTimeTotal.TabIndex = 22;
        this.lblTimeTotal.Text = "Duration (sec.):";
        this.lblTimeTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // btnSetDefaultValues
        // 
        this.btnSetDefaultValues.BackColor = System.Drawing.SystemColors.ControlLight;
        this.btnSetDefaultValues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSetDefaultValues.Location = new System.Drawing.Point(376, 160);
        this.btnSetDefaultValues.Name = "btnSetDefaultValues";
        this.btnSetDefaultValues.Size = new System.Drawing.Size(152, 20);
        this.btnSetDefaultValues.TabIndex = 23;
        this.btnSetDefaultValues.Text = "Set default values";
        this.btnSetDefaultValues.UseVisualStyleBackColor = false;
        this.btnSetDefaultValues.Click += new System.EventHandler(this.btnSetDefaultValues_Click);
        // 
        // txtSize
        // 
        this.txtSize.Location = new System.Drawing.Point(168, 104);
        this.txtSize.Name = "txtSize";
        this.txtSize.ReadOnly = true;
        this.txtSize.Size = new System.Drawing.Size(120, 20);
        this.txtSize.TabIndex = 24;
        this.txtSize.TabStop = false;
        // 
        // lblSize
        // 
        this.lblSize.Location = new System.Drawing.Point(8, 107);
        this.lblSize.Name = "lblSize";
        this.lblSize.Size = new System.Drawing.Size(152, 16);
        this.lblSize.TabIndex = 25;
        this.lblSize.Text = "Frame Size:";
        this.lblSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtBrightness
        // 
        this.txtBrightness.Location = new System.Drawing.Point(296, 136);
        this.txtBrightness.Name = "txtBrightness";
        this.txtBrightness.ReadOnly = true;
        this.txtBrightness.Size = new System.Drawing.Size(40, 20);
        this.txtBrightness.TabIndex = 26;
        this.txtBrightness.TabStop = false;
        this.txtBrightness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // txtGamma
        // 
        this.txtGamma.Location = new System.Drawing.Point(296, 232);
        this.txtGamma.Name = "txtGamma";
        this.txtGamma.ReadOnly = true;
        this.txtGamma.Size = new System.Drawing.Size(40, 20);
        this.txtGamma.TabIndex = 27;
        this.txtGamma.TabStop = false;
        this.txtGamma.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // txtPlaybackRate
        // 
        this.txtPlaybackRate.Location = new System.Drawing.Point(296, 256);
        this.txtPlaybackRate.Name = "txtPlaybackRate";
        this.txtPlaybackRate.ReadOnly = true;
        this.txtPlaybackRate.Size = new System.Drawing.Size(40, 20);
        this.txtPlaybackRate.TabIndex = 28;
        this.txtPlaybackRate.TabStop = false;
        this.txtPlaybackRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // txtSaturation
        // 
        this.txtSaturation.Location = new System.Drawing.Point(296, 184);
        this.txtSaturation.Name = "txtSaturation";
        this.txtSaturation.ReadOnly = true;
        this.txtSaturation.Size = new System.Drawing.Size(40, 20);
        this.txtSaturation.TabIndex = 29;
        this.txtSaturation.TabStop = false;
        this.txtSaturation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // txtHue
        // 
        this.txtHue.Location = new System.Drawing.Point(296, 208);
        this.txtHue.Name = "txtHue";
        this.txtHue.ReadOnly = true;
        this.txtHue.Size = new System.Drawing.Size(40, 20);
        this.txtHue.TabIndex = 30;
        this.txtHue.TabStop = false;
        this.txtHue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // txtAspectRatio
        // 
        this.txtAspectRatio.Location = new System.Drawing.Point(296, 280);
        this.txtAspectRatio.Name = "txtAspectRatio";
        this.txtAspectRatio.ReadOnly = true;
        this.txtAspectRatio.Size = new System.Drawing.Size(40, 20);
        this.txtAspectRatio.TabIndex = 31;
        this.txtAspectRatio.TabStop = false;
        this.txtAspectRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // sliContrast
        // 
        this.sliContrast.AutoSize = false;
        this.sliContrast.Location = new System.Drawing.Point(164, 160);
        this.sliContrast.Maximum = 180;
        this.sliContrast.Minimum = -180;
        this.sliContrast.Name = "sliContrast";
        this.sliContrast.Size = new System.Drawing.Size(129, 16);
        this.sliContrast.TabIndex = 32;
        this.sliContrast.TickFrequency = 18;
        this.sliContrast.Scroll += new System.EventHandler(this.sliContrast_Scroll);
        // 
        // txtContrast
        // 
        this.txtContrast.Location = new System.Drawing.Point(296, 160);
        this.txtContrast.Name = "txtContrast";
        this.txtContrast.ReadOnly = true;
        this.txtContrast.Size = new System.Drawing.Size(40, 20);
        this.txtContrast.TabIndex = 33;
        this.txtContrast.TabStop = false;
        this.txtContrast.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // lblContrast
        // 
        this.lblContrast.Location = new System.Drawing.Point(8, 160);
        this.lblContrast.Name = "lblContrast";
        this.lblContrast.Size = new System.Drawing.Size(152, 16);
        this.lblContrast.TabIndex = 34;
        this.lblContrast.Text = "Contrast:";
        this.lblContrast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // dlgVideoProp
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(646, 363);
        this.Controls.Add(this.lblContrast);
        this.Controls.Add(this.txtContrast);
        this.Controls.Add(this.sliContrast);
        this.Controls.Add(this.txtAspectRatio);
        this.Controls.Add(this.txtHue);
        this.Controls.Add(this.txtSaturation);
        this.Controls.Add(this.txtPlaybackRate);
        this.Controls.Add(this.txtGamma);
        this.Controls.Add(this.txtBrightness);
        this.Controls.Add(this.lblSize);
        this.Controls.Add(this.txtSize);
        this.Controls.Add(this.btnSetDefaultValues);
        this.Controls.Add(this.lblTimeTotal);
        this.Controls.Add(this.btnShowFilterGraph);
        this.Controls.Add(this.lblAspectRatio);
        this.Controls.Add(this.sliAspectRatio);
        this.Controls.Add(this.lblClipName);
        this.Controls.Add(this.txtVideoFile);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.lblPlaybackRate);
        this.Controls.Add(this.sliPlaybackRate);
        this.Controls.Add(this.lblHue);
        this.Controls.Add(this.sliHue);
        this.Controls.Add(this.lblSaturation);
        this.Controls.Add(this.sliSaturation);
        this.Controls.Add(this.lblGamma);
        this.Controls.Add(this.sliGamma);
        this.Controls.Add(this.lblBrightness);
        this.Controls.Add(this.sliBrightness);
        this.Controls.Add(this.txtDuration);
        this.Controls.Add(this.lblAudioDecoderName);
        this.Controls.Add(this.txtAudioDecoderName);
        this.Controls.Add(this.txtVideoDecoderName);
        this.Controls.Add(this.lblVideoDecoderName);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        this.Name = "dlgVideoProp";
        this.ShowIcon = false;
        this.Text = "ValvaRia Video Playback Properties";
        this.Load += new System.EventHandler(this.dlgProperies_Load);
        ((System.ComponentModel.ISupportInitialize)(this.sliBrightness)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliGamma)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliSaturation)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliHue)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliPlaybackRate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliAspectRatio)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sliContrast)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    #region Form events processing

    /// <summary>
    /// Setting a TrackBar Value outside its Minimum to Maximum range throws. The ranges are
    /// -100..100 for brightness and hue, -180..180 for contrast and saturation, 5..10000 for gamma,
    /// 0..100 for rate and 0..200 for aspect.
    /// </summary>
    private void dlgProperies_Load(object sender, System.EventArgs e)
    {
        // Clip information
        //
        txtVideoFile.Text			= m_player.InputFile;
        txtVideoDecoderName.Text	= m_player.VideoDecoderName;
        txtAudioDecoderName.Text	= m_player.AudioDecoderName;
        txtDuration.Text			= m_player.DurationSec.ToString();
        txtSize.Text				= m_player.WidthPix.ToString() + " x " + m_player.HeightPix.ToString();

        // Filter information
        //
        sliBrightness.Value		= m_brightness;
        txtBrightness.Text		= sliBrightness.Value.ToString();
        
        sliContrast.Value		= m_contrast;
        txtContrast.Text		= sliContrast.Value.ToString();

        sliSaturation.Value		= m_saturation;
        txtSaturation.Text		= sliSaturation.Value.ToString();

        sliHue.Value			= m_hue;
        txtHue.Text				= sliHue.Value.ToString();

        // The cast truncates, so a gamma of 1.2505 puts the slider at 1250 while the box shows
        // "1.251".
        sliGamma.Value			= ((int)(m_gamma * 1000.0));
        txtGamma.Text			= m_gamma.ToString("0.000");

        // A rate of 1.5 becomes 15; the slider covers rates from 0.0 to 10.0.
        sliPlaybackRate.Value	= ((int)(m_playbackRate * 10.0));
        txtPlaybackRate.Text	= m_playbackRate.ToString("0.0");

        // A ratio of 1.777… becomes 177 and is shown as "1.78".
        sliAspectRatio.Value	= ((int)(m_aspectRatio * 100.0));
        txtAspectRatio.Text		= m_aspectRatio.ToString("0.00");
    }

    /// <summary>
    /// Acts only when the graph is PAUSED or NOT_RUNNING; a running graph is left as it is.
    /// </summary>
    private void RefreshIfPaused()
    {
        GraphState state = m_player.State;

        if ((state == GraphState.PAUSED) || (state == GraphState.NOT_RUNNING))
        {
            m_player.Stop();
            m_player.Pause();
        }
    }

    /// <summary>
    /// The player already holds the new values from the Scroll handlers, so OK only sets the
    /// result.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
    {
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Restores all eight snapshot values, applies the aspect change with UpdateVideoSize, then
    /// refreshes a paused graph.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        m_player.Brightness			= m_brightness;
        m_player.Contrast			= m_contrast;
        m_player.Saturation			= m_saturation;
        m_player.Hue				= m_hue;
        m_player.Gamma				= m_gamma;
        m_player.PlaybackRate		= m_playbackRate;
        m_player.Video_AspectX		= m_videoAspectX;
        m_player.Video_AspectY		= m_videoAspectY;

        m_player.UpdateVideoSize();

        RefreshIfPaused();

        DialogResult = DialogResult.Cancel;
    }

    private void btnShowFilterGraph_Click(object sender, System.EventArgs e)
    {
        m_player.ShowGraph();
    }

    /// <summary>
    /// The slider value goes unscaled to both the player and the echo box.
    /// </summary>
    private void sliBrightness_Scroll(object sender, System.EventArgs e)
    {
        m_player.Brightness		= sliBrightness.Value;
        txtBrightness.Text		= sliBrightness.Value.ToString();

        RefreshIfPaused();
    }

    private void sliContrast_Scroll(object sender, System.EventArgs e)
    {
        m_player.Contrast		= sliContrast.Value;
        txtContrast.Text		= sliContrast.Value.ToString();

        RefreshIfPaused();
    }

    private void sliSaturation_Scroll(object sender, System.EventArgs e)
    {
        m_player.Saturation		= sliSaturation.Value;
        txtSaturation.Text		= sliSaturation.Value.ToString();

        RefreshIfPaused();
    }

    private void sliHue_Scroll(object sender, System.EventArgs e)
    {
        m_player.Hue		= sliHue.Value;
        txtHue.Text			= sliHue.Value.ToString();

        RefreshIfPaused();
    }

    /// <summary>
    /// A slider value of 1250 gives a gamma of 1.25, shown as "1.250".
    /// </summary>
    private void sliGamma_Scroll(object sender, System.EventArgs e)
    {
        double gamma		= ((double)(sliGamma.Value)) / 1000.0;

        m_player.Gamma		= gamma;
        txtGamma.Text		= gamma.ToString("0.000");

        RefreshIfPaused();
    }

    /// <summary>
    /// A slider value of 15 gives a rate of 1.5. This handler does not call RefreshIfPaused.
    /// </summary>
    private void sliPlaybackRate_Scroll(object sender, System.EventArgs e)
    {
        double playbackRate		= ((double)(sliPlaybackRate.Value)) / 10.0;

        m_player.PlaybackRate	= playbackRate;
        txtPlaybackRate.Text	= playbackRate.ToString("0.0");
    }

    /// <summary>
    /// Keeps X fixed and solves Y = X / ratio; X = 16 and a slider value of 150 give a ratio of 1.5
    /// and Y ≈ 10.667. A slider value of 0 makes Y infinite.
    /// </summary>
    private void sliAspectRatio_Scroll(object sender, System.EventArgs e)
    {
        double aspectRatio		= ((double)(sliAspectRatio.Value)) / 100.0;
        double aspectRatioY		= m_videoAspectX / aspectRatio;

        m_player.Video_AspectX	= m_videoAspectX;
        m_player.Video_AspectY	= aspectRatioY;
        txtAspectRatio.Text		= aspectRatio.ToString("0.00");

        // Applies the new aspect pair in place of the RefreshIfPaused call that the
        // picture-setting handlers make.
        m_player.UpdateVideoSize();
    }

    /// <summary>
    /// Setting a slider's Value in code does not raise Scroll, so each value is also written to the
    /// player directly.
    /// </summary>
    private void btnSetDefaultValues_Click(object sender, System.EventArgs e)
    {
        sliBrightness.Value		= 0;
        txtBrightness.Text		= sliBrightness.Value.ToString();
        m_player.Brightness		= sliBrightness.Value;

        sliContrast.Value		= 0;
        txtContrast.Text		= sliContrast.Value.ToString();
        m_player.Contrast		= sliContrast.Value;

        sliSaturation.Value		= 0;
        txtSaturation.Text		= sliSaturation.Value.ToString();
        m_player.Saturation		= sliSaturation.Value;

        sliHue.Value			= 0;
        txtHue.Text				= sliHue.Value.ToString();
        m_player.Hue			= sliHue.Value;

        // A slider value of 1000 corresponds to a gamma of 1.0.
        sliGamma.Value			= 1000;
        txtGamma.Text			= "1.000";
        m_player.Gamma			= 1.0;

        sliPlaybackRate.Value	= 10;
        txtPlaybackRate.Text	= "1.0";
        m_player.PlaybackRate	= 1.0;

        // The aspect ratio goes back to the ratio captured when the dialog opened, not to 1.0.
        sliAspectRatio.Value	= ((int)(m_aspectRatio * 100.0));
        txtAspectRatio.Text		= m_aspectRatio.ToString("0.00");

        m_player.Video_AspectX	= m_videoAspectX;
        m_player.Video_AspectY	= m_videoAspectY;

        RefreshIfPaused();
    }

    #endregion
}
