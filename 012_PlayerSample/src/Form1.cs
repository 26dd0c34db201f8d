/*
 * A Windows Forms front end that loads a media player component from mpegplayer.dll in the working
 * directory and drives it through GUID-keyed SetParamValue and GetParamValue calls on its
 * configuration interface. The constructor builds every control in code. InitializePlayerConfig
 * then loads the component, registers for notifications and hands it the picture box window.
 * DisableControls leaves only Open File usable. Opening a file commits the chosen video renderer,
 * builds the graph and pulls the current settings into the controls through GetInformation.
 * Playback state, duration and position come back through ModuleCallbackNotifyEvent, which runs on
 * the UI thread and shares isStopped, streamDuration and trackBarMousePressed with the user
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using Elecard;

namespace PlayerSample
{

	/// <summary>
	/// Main window and sole owner of the player component: it holds the configuration interface and
	/// callback object from construction until CloseEvent disposes them.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		#region Variables

		private MainMenu mainMenu;
		/// <summary>
		/// Drop-down attached to the Grab button; its three items act as radio choices for the grab
		/// source, so exactly one is checked at a time.
		/// </summary>
		private ContextMenu grabMenu;
		private MenuItem menuItemGraph;
		private MenuItem menuItemFiltersList;
		private MenuItem menuVideoRenderer;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		/// <summary>
		/// Seek bar whose Maximum is set to the stream duration in whole seconds once a duration
		/// notification arrives.
		/// </summary>
		private TrackBar trackBar;
		private TrackBar trackBarVolume;
		private TrackBar trackBarSaturation;
		private TrackBar trackBarBrightness;
		private TrackBar trackBarHue;
		private TrackBar trackBarGamma;
		private Button buttonBrightness;
		private Button buttonSaturation;
		private Button buttonHue;
		private Button buttonGamma;
		private Button buttonAspectRatio;
		private ToolBar toolBarSettings;
		private ToolBar toolBar;
		private ToolBarButton toolBarButtonOpenFile;
		private ToolBarButton toolBarButtonPlay;
		private ToolBarButton toolBarButtonPause;
		private ToolBarButton toolBarButtonStop;
		private ToolBarButton toolBarButtonGrab;
		private PictureBox pictureBoxMute;
		private PictureBox pictureBox;
		private Label labelPlaybackRate;
		private Label labelImageSize;
		private Label labelVideoDecoderName;
		private Label labelAudioDecoderName;
		private Label labelVideoRendererName;
		private Label labelAspectRatio;
		private Label labelX;
		private TextBox textBoxAspectX;
		private TextBox textBoxAspectY;
		/// <summary>
		/// Holds boxed doubles 0.5, 1.0, 2.0 and 4.0; GetInformation selects an item only when the
		/// player returns an equal value.
		/// </summary>
		private ComboBox comboBoxPlaybackRate;
		private StatusBar statusBar;
		private Panel panel;
		private ImageList imageListSettings;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// The ActiveX control's interface.
		private AXPlayerControl playerControl;
		/// The Player's configuration interface.
		private ModuleConfig playerConfig;
		/// The interface for MPF modules callback notifies.
		private ModuleCallbackNotify callbackNotify;
		/// Stream duration.
		private double streamDuration = 0;
		/// Specifies whether the user holds down the trackBar thumb.
		private bool trackBarMousePressed;
		/// Specifies whether the main form is minimized.
		private bool formMinimized = false;
		/// Current directory.
		private string currentPath;
		/// Name of saved image.
		private string imageName;
		/// Specifies whether the player stopped.
		private bool isStopped;
		/// Filters list.
		private string strFiltersList;
		/// Video renderer.
		private string strVideoRendererGuid;

		#endregion

		#region Player Sample Initialization

		/// <summary>
		/// The constructor.
		/// </summary>
		public Form1()
		{
			// Get current path.
			currentPath = Directory.GetCurrentDirectory();
			// Image notation.
			imageName = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\GrabImage.bmp";
			// Set default value.
			strVideoRendererGuid = "{51B4ABF3-748F-4E3B-A276-C828330E926A}";
			
			// Order matters: InitializeForm creates pictureBox, whose Handle
			// InitializePlayerConfig passes on. InitializeMenus builds grabMenu before
			// InitializeToolBarControl attaches it to the Grab button. InitializePlayerConfig may
			// disable toolBarButtonOpenFile, so the tool bars must already exist.
			InitializeForm();
			InitializeMenus();
			InitializePanel();
			InitializeTrackBar();
			InitializeToolBarSettings();
			InitializeToolBarControl();
			InitializeStatusBar();
			InitializePlayerConfig();

			// Every playback and adjustment control starts disabled; only Open File stays enabled
			// unless the component failed to load.
			DisableControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed designer components are released here; the player interfaces are
			// released in CloseEvent.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the video surface and hooks the form-level events that keep the player's window
		/// in step with the form.
		/// </summary>
		private void InitializeForm()
		{
			pictureBox = new PictureBox();
			this.SuspendLayout();

			// pictureBox.
			pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			// The picture box fills whatever the docked panel, tool bars, seek bar and status bar
			// leave free, and serves as the parent window for the player's video.
			pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			pictureBox.Name = "pictureBox";
			pictureBox.TabStop = false;
			pictureBox.BackColor = System.Drawing.SystemColors.WindowText;

			// Main Form.
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(980, 460);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "Form1";
			this.Text = "Player Sample";
			this.KeyPreview = true;
			// Resize, Move and Closed are forwarded to the player as relayout, repaint and
			// shutdown requests.
			this.Resize += new EventHandler(Resized);
			this.Move += new EventHandler(Moved);
			this.Closed += new EventHandler(CloseEvent);
			this.Controls.Add(pictureBox);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Builds the main menu (graph view, filter list, renderer switch) and the grab-source
		/// context menu.
		/// </summary>
		private void InitializeMenus()
		{
			//-----Main Menu Initialization-----

			mainMenu = new MainMenu();
			menuItemGraph = new MenuItem();
			menuItemFiltersList = new MenuItem();
			menuVideoRenderer = new MenuItem();
			mainMenu.MenuItems.Add(menuItemGraph);
			mainMenu.MenuItems.Add(menuItemFiltersList);
			mainMenu.MenuItems.Add(menuVideoRenderer);

			menuItemGraph.Index = 0;
			menuItemGraph.Text = "View Graph";
			menuItemGraph.Click += new EventHandler(ShowGraph);
			menuItemFiltersList.Index = 1;
			menuItemFiltersList.Text = "Filters list";
			menuItemFiltersList.Click += new EventHandler(ShowFiltersList);
			menuVideoRenderer.Index = 2;
			// The text names the renderer a click switches to, not the current one;
			// VideoRendererChanged flips it on every click.
			menuVideoRenderer.Text = "Change Video Renderer to VMR7";
			menuVideoRenderer.Click += new EventHandler(VideoRendererChanged);

			Menu = mainMenu;

			//-----Context Menu for grab images from decoder, renderer and frame grabber------

			menuItem1 = new MenuItem("from decoder");
			menuItem2 = new MenuItem("from video renderer");
			menuItem3 = new MenuItem("from frame grabber");

			menuItem1.Click += new EventHandler(GrabFromDecoder);
			menuItem2.Click += new EventHandler(GrabFromRenderer);
			menuItem3.Click += new EventHandler(GrabFromGrabber);

			// Stored in a field so InitializeToolBarControl can attach it as the Grab button's
			// drop-down.
			this.grabMenu = new ContextMenu(new MenuItem[] { menuItem1, menuItem2, menuItem3 });
		}

		/// <summary>
		/// Top strip of four labels at fixed x offsets; DisableControls resets their text and
		/// GetInformation fills it.
		/// </summary>
		private void InitializePanel()
		{
			//-----Panel with labels Initialization-----
			panel = new Panel();
			panel.Dock = DockStyle.Top;
			panel.Height = 20;

			labelImageSize = new Label();
			labelImageSize.Location = new Point(5, 3);
			labelImageSize.Size = new Size(130, 20);
			labelImageSize.TabStop = false;
			labelImageSize.Parent = panel;
			labelVideoDecoderName = new Label();
			labelVideoDecoderName.Location = new Point(155, 3);
			labelVideoDecoderName.Size = new Size(300, 20);
			labelVideoDecoderName.TabStop = false;
			labelVideoDecoderName.Parent = panel;
			labelAudioDecoderName = new Label();
			labelAudioDecoderName.Location = new Point(460, 3);
			labelAudioDecoderName.Size = new Size(300, 20);
			labelAudioDecoderName.TabStop = false;
			labelAudioDecoderName.Parent = panel;
			labelVideoRendererName = new Label();
			labelVideoRendererName.Location = new Point(765, 3);
			labelVideoRendererName.Size = new Size(200, 20);
			labelVideoRendererName.TabStop = false;
			labelVideoRendererName.Parent = panel;

			this.Controls.Add(panel);
		}

		/// <summary>
		/// Loads the component and prepares it. On load failure Open File is disabled and every
		/// later handler sees playerControl and playerConfig as null.
		/// </summary>
		private void InitializePlayerConfig()
		{
			// Load player by path to "mpegplayer.dll".
			playerControl = AXPlayerControl.LoadFromFile(currentPath + "\\mpegplayer.dll");

			// With no control loaded, playerConfig stays null; every handler that checks for null
			// then does nothing.
			if (playerControl == null)
			{
				MessageBox.Show("Can not load ActiveX control from file.", "PlayerSample");
				toolBarButtonOpenFile.Enabled = false;
				return;
			}

			playerConfig = playerControl.GetPlayerConfigInterface();

			// Notifications are registered only when the configuration interface exists;
			// CloseEvent unregisters the same object before disposing it.
			if (playerConfig != null)
			{
				callbackNotify = new ModuleCallbackNotify();
				callbackNotify.ModuleNotify += new ModuleCallbackNotify.ModuleNotifyEventHandler(ModuleCallbackNotifyEvent);
				playerConfig.RegisterForNotifies(callbackNotify);

				// Set handle for pictureBox which control the size of DVD Navigator.
				Guid GUID_ATTRIBUTE_PARENT_HANDLE = new Guid("E1ED126E-767A-4b41-A252-B8B064945DA4");
				// The window handle is passed as an unsigned 64-bit integer; CloseEvent later sets
				// this same parameter to 0.
				playerConfig.SetParamValue(ref GUID_ATTRIBUTE_PARENT_HANDLE, (ulong)pictureBox.Handle);

				// Set default grab mode - GRABMODE_VideoRenderer.
				Guid GUID_RUNTIME_GRAB_MODE = new Guid("6417BB26-18B8-4318-9783-A081CBF01D09");
				playerConfig.SetParamValue(ref GUID_RUNTIME_GRAB_MODE, ComponentProperties.GrabMode.GRABMODE_VideoRenderer);
				// The checked menu item must match the mode just sent, because GetInformation
				// reapplies the mode from these check marks after each file is opened.
				menuItem2.Checked = true;

				// Set default image format.
				Guid GUID_RUNTIME_GRAB_IMAGE_FORMAT = new Guid("C1E87419-6136-438d-8F2C-4AC78A360469");
				// Grabbed frames are requested in BMP form, which GrabButtonClick then reads as a
				// BITMAPINFOHEADER followed by pixels.
				playerConfig.SetParamValue(ref GUID_RUNTIME_GRAB_IMAGE_FORMAT, ComponentProperties.GrabImageFormat.GrabImageFormat_bmp);
			}
			else
			{
				MessageBox.Show("Configuration interface is inaccessible.", "PlayerSample");
			}
		}

		/// <summary>
		/// The seek bar. Its mouse handlers set trackBarMousePressed so position notifications stop
		/// moving the thumb while the user drags it.
		/// </summary>
		private void InitializeTrackBar()
		{
			//-----TrackBar Initialization-----

			trackBar = new TrackBar();
			trackBar.TickStyle = TickStyle.None;
			trackBar.Dock = DockStyle.Bottom;
			trackBar.AutoSize = false;
			trackBar.Height = 20;
			trackBar.Value = 0;
			this.Controls.Add(trackBar);

			trackBar.MouseDown += new MouseEventHandler(TrackBarMouseDown);
			trackBar.MouseUp += new MouseEventHandler(TrackBarMouseUp);
		}

		/// <summary>
		/// The settings image strip is cut into 25x20 cells. Index 0 is used by brightness, 1 by
		/// saturation, 2 by the volume icon and 3 by the muted icon that PictureBoxMuteClick swaps
		/// in.
		/// </summary>
		private void InitializeToolBarSettings()
		{
			//-----Image container for controls on toolBarSettings-----

			imageListSettings = new ImageList();
			imageListSettings.ImageSize = new Size(25, 20);
			Image imageHue = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("PlayerSample.ImageList.bmp"));
			imageListSettings.Images.AddStrip(imageHue);
			imageListSettings.TransparentColor = Color.White;

			//----Tool bar for the adjust controls-----

			toolBarSettings = new ToolBar();
			toolBarSettings.Dock = DockStyle.Bottom;
			this.Controls.Add(toolBarSettings);

			//-----Brightness Initialization-----

			buttonBrightness = new Button();
			buttonBrightness.ImageList = imageListSettings;
			buttonBrightness.ImageIndex = 0;
			buttonBrightness.Location = new Point(5, 5);
			buttonBrightness.Parent = toolBarSettings;
			buttonBrightness.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			// Setting the text colour equal to the background leaves only the image visible on
			// these icon buttons.
			buttonBrightness.ForeColor = buttonBrightness.BackColor;
			buttonBrightness.Size = new System.Drawing.Size(28, 30);
			buttonBrightness.Click += new EventHandler(ButtonBrightnessClick);

			trackBarBrightness = new TrackBar();
			trackBarBrightness.AutoSize = false;
			trackBarBrightness.Height = 20;
			trackBarBrightness.Width = 100;
			// Brightness and saturation send their slider value unchanged, in -100..100; their
			// reset buttons return both slider and player to 0.
			trackBarBrightness.Maximum = 100;
			trackBarBrightness.Minimum = -100;
			trackBarBrightness.LargeChange = 20;
			trackBarBrightness.TickFrequency = 20;
			trackBarBrightness.Location = new Point(35, 8);
			trackBarBrightness.Scroll += new EventHandler(TrackBarBrightnessScroll);
			trackBarBrightness.Parent = toolBarSettings;

			//-----Saturation Initialization-----

			buttonSaturation = new Button();
			buttonSaturation.ImageList = imageListSettings;
			buttonSaturation.ImageIndex = 1;
			buttonSaturation.Location = new Point(140, 5);
			buttonSaturation.Parent = toolBarSettings;
			buttonSaturation.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			buttonSaturation.ForeColor = buttonSaturation.BackColor;
			buttonSaturation.Size = new System.Drawing.Size(28, 30);
			buttonSaturation.Click += new EventHandler(ButtonSaturationClick);

			trackBarSaturation = new TrackBar();
			trackBarSaturation.AutoSize = false;
			trackBarSaturation.Height = 20;
			trackBarSaturation.Width = 100;
			trackBarSaturation.Maximum = 100;
			trackBarSaturation.Minimum = -100;
			trackBarSaturation.LargeChange = 20;
			trackBarSaturation.TickFrequency = 20;
			trackBarSaturation.Location = new Point(170, 8);
			trackBarSaturation.Scroll += new EventHandler(TrackBarSaturationScroll);
			trackBarSaturation.Parent = toolBarSettings;

			//-----Hue Initialization-----

			buttonHue = new Button();
			buttonHue.Text = "Hue";
			buttonHue.Location = new Point(275, 5);
			buttonHue.Parent = toolBarSettings;
			buttonHue.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			buttonHue.Size = new System.Drawing.Size(35, 30);
			buttonHue.Click += new EventHandler(ButtonHueClick);

			trackBarHue = new TrackBar();
			trackBarHue.AutoSize = false;
			trackBarHue.Height = 20;
			trackBarHue.Width = 100;
			// Hue spans -180..180 and its slider value is sent unchanged.
			trackBarHue.Maximum = 180;
			trackBarHue.Minimum = -180;
			trackBarHue.LargeChange = 30;
			trackBarHue.TickFrequency = 30;
			trackBarHue.Location = new Point(310, 8);
			trackBarHue.Scroll += new EventHandler(TrackBarHueScroll);
			trackBarHue.Parent = toolBarSettings;

			//-----Gamma Initialization-----

			buttonGamma = new Button();
			buttonGamma.Text = "Gamma";
			buttonGamma.Location = new Point(415, 5);
			buttonGamma.Parent = toolBarSettings;
			buttonGamma.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			buttonGamma.Size = new System.Drawing.Size(55, 30);
			buttonGamma.Click += new EventHandler(ButtonGammaClick);

			trackBarGamma = new TrackBar();
			trackBarGamma.AutoSize = false;
			trackBarGamma.Height = 20;
			trackBarGamma.Width = 100;
			// Gamma is stored as value/200, so the range 1..2000 maps to 0.005..10.0; for example,
			// a slider at 200 sends 1.0.
			trackBarGamma.Maximum = 2000;
			trackBarGamma.Minimum = 1;
			trackBarGamma.LargeChange = 200;
			trackBarGamma.TickFrequency = 200;
			trackBarGamma.Location = new Point(470, 8);
			trackBarGamma.Scroll += new EventHandler(TrackBarGammaScroll);
			trackBarGamma.Parent = toolBarSettings;

			///-----Volume Initialization-----

			pictureBoxMute = new PictureBox();
			pictureBoxMute.BorderStyle = BorderStyle.None;
			pictureBoxMute.Image = imageListSettings.Images[2];
			pictureBoxMute.Location = new Point(590, 8);
			pictureBoxMute.Size = new System.Drawing.Size(25, 25);
			pictureBoxMute.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			pictureBoxMute.Parent = toolBarSettings;
			pictureBoxMute.Click += new EventHandler(PictureBoxMuteClick);

			trackBarVolume = new TrackBar();
			trackBarVolume.AutoSize = false;
			trackBarVolume.Height = 20;
			trackBarVolume.Width = 100;
			trackBarVolume.Location = new Point(620, 8);
			trackBarVolume.Scroll += new EventHandler(TrackBarVolumeScroll);
			trackBarVolume.Parent = toolBarSettings;

			// Volume is sent unchanged in -10000..0; muting sends the minimum, -10000. Minimum is
			// set before Maximum so the range never has Minimum above Maximum.
			trackBarVolume.Minimum = -10000;
			trackBarVolume.Maximum = 0;
			trackBarVolume.LargeChange = 1000;
			trackBarVolume.TickFrequency = 1000;

			//-----Playback rate Initialization-----

			labelPlaybackRate = new Label();
			labelPlaybackRate.Location = new Point(735, 12);
			labelPlaybackRate.Size = new System.Drawing.Size(75, 20);
			labelPlaybackRate.Text = "Playback rate";
			labelPlaybackRate.TabStop = false;
			labelPlaybackRate.Parent = toolBarSettings;

			comboBoxPlaybackRate = new ComboBox();
			comboBoxPlaybackRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// Items are boxed doubles, so a value returned as another numeric type does not match
			// them in Items.Contains.
			comboBoxPlaybackRate.Items.Add(0.5);
			comboBoxPlaybackRate.Items.Add(1.0);
			comboBoxPlaybackRate.Items.Add(2.0);
			comboBoxPlaybackRate.Items.Add(4.0);
			comboBoxPlaybackRate.Location = new Point(810, 9);
			comboBoxPlaybackRate.Size = new System.Drawing.Size(65, 20);
			comboBoxPlaybackRate.SelectedIndexChanged += new EventHandler(PlaybackRateChanged);
			comboBoxPlaybackRate.Parent = toolBarSettings;
		}

		/// <summary>
		/// Builds the transport tool bar and the aspect-ratio inputs hosted on it.
		/// </summary>
		private void InitializeToolBarControl()
		{
			//-----Tool bar for player control (Stop, Pause, Play, Grab)-----
			toolBar = new ToolBar();
			toolBar.Dock = DockStyle.Bottom;
			toolBar.Appearance = ToolBarAppearance.Flat;
			ImageList imageListToolBarButton = new ImageList();
			// The 16x15 strip is cut in the same order the buttons are added below; the loop
			// assigns image i to button i.
			imageListToolBarButton.ImageSize = new Size(16, 15);
			Image imageToolBarButton = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("PlayerSample.toolbar1.bmp"));
			imageListToolBarButton.Images.AddStrip(imageToolBarButton);
			imageListToolBarButton.TransparentColor = Color.White;
			toolBar.ImageList = imageListToolBarButton;
			this.Controls.Add(toolBar);

			toolBarButtonOpenFile = new ToolBarButton("Open File");
			toolBarButtonPlay = new ToolBarButton("Play");
			toolBarButtonStop = new ToolBarButton("Stop");
			toolBarButtonPause = new ToolBarButton("Pause");
			toolBarButtonGrab = new ToolBarButton("Grab");
			toolBarButtonOpenFile.ToolTipText = "Open file";
			toolBarButtonPlay.ToolTipText = "Play";
			toolBarButtonPause.ToolTipText = "Pause";
			toolBarButtonStop.ToolTipText = "Stop";
			toolBarButtonGrab.ToolTipText = "Grab to ...\\My Documents\\My Pictures\\GrabImage.bmp";
			// A drop-down style button: clicking the button grabs a frame, while the arrow opens
			// grabMenu to choose the grab source.
			toolBarButtonGrab.Style = ToolBarButtonStyle.DropDownButton;
			toolBarButtonGrab.DropDownMenu = this.grabMenu;
			// ToolBarButtonsClick dispatches on the position in this collection, so reordering
			// these Add calls changes which action each button runs.
			toolBar.Buttons.Add(toolBarButtonOpenFile);
			toolBar.Buttons.Add(toolBarButtonPlay);
			toolBar.Buttons.Add(toolBarButtonPause);
			toolBar.Buttons.Add(toolBarButtonStop);
			toolBar.Buttons.Add(toolBarButtonGrab);

			for (int i = 0; i <= 4; i++)
				toolBar.Buttons[i].ImageIndex = i;

			toolBar.ButtonSize = new Size(40, 40);
			toolBar.ButtonClick += new ToolBarButtonClickEventHandler(ToolBarButtonsClick);

			//-----Aspect Ratio-----
			labelAspectRatio = new Label();
			labelAspectRatio.Location = new Point(570, 12);
			labelAspectRatio.Size = new System.Drawing.Size(75, 20);
			labelAspectRatio.Text = "Aspect Ratio:";
			labelAspectRatio.TabStop = false;
			labelAspectRatio.Parent = toolBar;
			textBoxAspectX = new TextBox();
			textBoxAspectX.Location = new Point(650, 10);
			textBoxAspectX.Size = new System.Drawing.Size(50, 20);
			textBoxAspectX.Parent = toolBar;
			labelX = new Label();
			labelX.Location = new Point(705, 12);
			labelX.Size = new System.Drawing.Size(10, 20);
			labelX.Text = "x";
			labelX.TabStop = false;
			labelX.Parent = toolBar;
			textBoxAspectY = new TextBox();
			textBoxAspectY.Location = new Point(720, 10);
			textBoxAspectY.Size = new System.Drawing.Size(50, 20);
			textBoxAspectY.Parent = toolBar;

			//-----Aspect ratio button Initialization-----

			buttonAspectRatio = new Button();
			buttonAspectRatio.Location = new Point(780, 5);
			buttonAspectRatio.Size = new System.Drawing.Size(50, 30);
			buttonAspectRatio.Text = "Update";
			buttonAspectRatio.Parent = toolBar;
			buttonAspectRatio.Click += new EventHandler(AspectRatioChanged);
		}

		/// <summary>
		/// Panels are addressed by index elsewhere: 0 holds the state, 1 the position and 2 the
		/// duration.
		/// </summary>
		private void InitializeStatusBar()
		{
			//-----Status bar for titles about status position and duration-----

			statusBar = new StatusBar();
			statusBar.Dock = DockStyle.Bottom;
			statusBar.Height = 20;
			statusBar.Panels.Add("Current state: ");
			statusBar.Panels.Add("Position: 00:00:00");
			statusBar.Panels.Add("Duration: 00:00:00");

			statusBar.Panels[0].AutoSize = StatusBarPanelAutoSize.Spring;
			statusBar.Panels[1].AutoSize = StatusBarPanelAutoSize.Contents;
			statusBar.Panels[2].AutoSize = StatusBarPanelAutoSize.Contents;
			statusBar.Panels[0].BorderStyle = StatusBarPanelBorderStyle.Sunken;
			statusBar.Panels[1].BorderStyle = StatusBarPanelBorderStyle.Sunken;
			statusBar.Panels[2].BorderStyle = StatusBarPanelBorderStyle.Sunken;
			statusBar.ShowPanels = true;
			this.Controls.Add(statusBar);
		}

		/// <summary>
		/// Disables the controls on the form and resets the labels.
		/// </summary>
		private void DisableControls()
		{
			// Resets the form to its no-file state; it runs at startup and before each open
			// attempt, so a failed open leaves everything disabled.
			toolBarButtonPlay.Enabled = false;
			toolBarButtonPause.Enabled = false;
			toolBarButtonStop.Enabled = false;
			toolBarButtonGrab.Enabled = false;
			trackBarBrightness.Enabled = false;
			trackBarSaturation.Enabled = false;
			trackBarHue.Enabled = false;
			trackBarGamma.Enabled = false;
			trackBarVolume.Enabled = false;
			trackBar.Enabled = false;
			buttonBrightness.Enabled = false;
			buttonSaturation.Enabled = false;
			buttonHue.Enabled = false;
			buttonGamma.Enabled = false;
			pictureBoxMute.Enabled = false;
			comboBoxPlaybackRate.Enabled = false;

			// Clearing the drag flag lets position notifications drive the seek bar again after a
			// reset.
			trackBarMousePressed = false;
			trackBarBrightness.Value = 0;
			trackBarSaturation.Value = 0;
			trackBarVolume.Value = 0;

			labelImageSize.Text = "Image size: 0 x 0";
			labelVideoDecoderName.Text = "Video decoder name: ---";
			labelAudioDecoderName.Text = "Audio decoder name: ---";
			labelVideoRendererName.Text = "Video renderer name: ---";
			statusBar.Panels[0].Text = "Current state: ---";
			statusBar.Panels[1].Text = "Position: 00:00:00";
			statusBar.Panels[2].Text = "Duration: 00:00:00";
			textBoxAspectX.Text = "";
			textBoxAspectY.Text = "";

			// FilterNameByID appends to this string, so it must be emptied before a new graph's
			// filters are listed.
			strFiltersList = "";
		}

		#endregion

		#region Toolbar Handler Methods

		/// <summary>
		/// Maps the clicked button to its action by its index in toolBar.Buttons, in the order the
		/// buttons were added.
		/// </summary>
		private void ToolBarButtonsClick(object sender, ToolBarButtonClickEventArgs e)
		{
			switch (toolBar.Buttons.IndexOf(e.Button))
			{
				case 0:
					OpenFileButtonClick(sender, e);
					break;
				case 1:
					PlayButtonClick(sender, e);
					break;
				case 2:
					PauseButtonClick(sender, e);
					break;
				case 3:
					StopButtonClick(sender, e);
					break;
				case 4:
					GrabButtonClick(sender, e);
					break;
			}
		}

		/// <summary>
		/// Opens a file in three steps: the selected renderer is sent and committed, the graph is
		/// built from the file name, and on success the controls are enabled and filled by
		/// GetInformation.
		/// </summary>
		private void OpenFileButtonClick(object sender, System.EventArgs e)
		{
			if (playerConfig != null)
			{
				OpenFileDialog openDialog = new OpenFileDialog();
				openDialog.Title = "Open file";
				openDialog.Filter = "All files (*.*)|*.*";
				if (openDialog.ShowDialog() == DialogResult.OK)
				{
					// Reset first, so that a failure below leaves Play, Grab and the sliders
					// disabled.
					DisableControls(); 

					try
					{
						// Synchronize new settings.
						Guid GUID_RUNTIME_VIDEO_RENDERER = new Guid("1F4162E8-E3B1-4dd9-B7ED-FA37C2539D25");
						// Committing before the build makes the renderer chosen through the menu
						// take effect for this graph.
						if (playerConfig.SetParamValue(ref GUID_RUNTIME_VIDEO_RENDERER, strVideoRendererGuid))
						{
							playerConfig.CommitChanges();
						}

						// Open file and build graph.
						Guid GUID_ECMP_BUILD_GRAPH_FILE = new Guid("0E53E8E4-F558-48e7-921D-106205BDF7D5");
						if (playerConfig.SetParamValue(ref GUID_ECMP_BUILD_GRAPH_FILE, openDialog.FileName))
						{
							// Pause and Stop remain disabled here; the state notifications enable
							// them once the graph reports Running or Paused. isStopped set to true
							// keeps Stop disabled on a Paused report.
							isStopped = true;
							toolBarButtonGrab.Enabled = true;
							toolBarButtonPlay.Enabled = true;
							buttonBrightness.Enabled = trackBarBrightness.Enabled = true;
							buttonSaturation.Enabled = trackBarSaturation.Enabled = true;
							buttonHue.Enabled = trackBarHue.Enabled = true;
							buttonGamma.Enabled = trackBarGamma.Enabled = true;
							pictureBoxMute.Enabled = trackBarVolume.Enabled = true;

							GetInformation();
						}
						else
						{
							MessageBox.Show("Can`t build graph.", "PlayerSample");
						}
					}
					catch (Exception)
					{
						MessageBox.Show("Build Graph exception occured.", "PlayerSample");
					}
					
				}
			}
		}

		private void PlayButtonClick(object sender, System.EventArgs e)
		{
			Play();
		}

		private void PauseButtonClick(object sender, System.EventArgs e)
		{
			Pause();
		}

		private void StopButtonClick(object sender, System.EventArgs e)
		{
			Stop();
		}

		/// <summary>
		/// Grabs one frame. The player returns a pointer to a BITMAPINFOHEADER followed by pixel
		/// bytes, which is copied into a GDI+ bitmap and saved over imageName.
		/// </summary>
		private void GrabButtonClick(object sender, System.EventArgs e)
		{
			if (playerConfig != null)
			{
				// The timing covers only the grab call itself; the message appears before the
				// bitmap is decoded and saved.
				int timeOfOperationBegin = Environment.TickCount;

				Guid GUID_RUNTIME_GRAB_IMAGE = new Guid("3760B0C5-5145-47a3-95E6-C166AA7CD9B9");
				object objBuffer = playerConfig.GetParamValue(ref GUID_RUNTIME_GRAB_IMAGE, null);

				if (objBuffer == null)
				{
					MessageBox.Show("Can`t grab image now.", "PlayerSample");
					return;
				}

				MessageBox.Show(string.Format("Operation is completed for {0} msec.", Environment.TickCount - timeOfOperationBegin), "PlayerSample");

				// The returned object holds the address as a number, which is converted to an
				// IntPtr.
				IntPtr pData = new IntPtr(Convert.ToInt64(objBuffer));
				Type bitmapInfoHeaderType = typeof(BITMAPINFOHEADER);
				int bitmapHeaderLength = Marshal.SizeOf(bitmapInfoHeaderType);

				BITMAPINFOHEADER bitmapInfoHeader = (BITMAPINFOHEADER)Marshal.PtrToStructure(pData, bitmapInfoHeaderType);
				PixelFormat pixelFormat = PixelFormat.Format32bppRgb;

				// A depth of 24 selects 24bpp; 32 and any other depth use the 32bpp default.
				switch (bitmapInfoHeader.biBitCount)
				{
					case 24: pixelFormat = PixelFormat.Format24bppRgb; break;
					case 32: pixelFormat = PixelFormat.Format32bppRgb; break;
				}

				int imageSize = (int)bitmapInfoHeader.biSizeImage;
				int width = bitmapInfoHeader.biWidth;
				// A negative biHeight marks a top-down image; for example, -480 gives height 480
				// with bottomUp false, while +480 gives 480 with bottomUp true.
				int height = bitmapInfoHeader.biHeight < 0 ? -bitmapInfoHeader.biHeight : bitmapInfoHeader.biHeight;
				bool bottomUp = bitmapInfoHeader.biHeight > 0;

				Marshal.DestroyStructure(pData, bitmapInfoHeaderType);

				try
				{
					using (Bitmap image = new Bitmap(width, height, pixelFormat))
					{
						BitmapData bitmapData = image.LockBits(new Rectangle(Point.Empty, image.Size),
							ImageLockMode.WriteOnly, image.PixelFormat);

						try
						{
							// The copy covers the header plus biSizeImage bytes; the second copy
							// then skips the header length and writes only the pixel bytes into
							// the locked bitmap.
							byte[] buffer = new byte[imageSize + bitmapHeaderLength];

							// Grab pixel information from pointer.
							Marshal.Copy(pData, buffer, 0, buffer.Length);

							// Copy only the pixel information, since C# use
							// its own methods to create bitmaps raw.
							Marshal.Copy(buffer, bitmapHeaderLength, bitmapData.Scan0, imageSize);
						}
						finally
						{
							image.UnlockBits(bitmapData);

							// Rotate180FlipX is a vertical flip, which turns the bottom-up rows of
							// a positive-height image right side up.
							if (bottomUp) image.RotateFlip(RotateFlipType.Rotate180FlipX);

							// Save image.
							image.Save(imageName, ImageFormat.Bmp);
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "PlayerSample");
				}
			}
		}

		#region Events Handler Menus for grab

		/// <summary>
		/// The three grab handlers work as radio items: each sends its mode only if it is not
		/// already checked, then updates all three check marks.
		/// </summary>
		private void GrabFromDecoder(object sender, System.EventArgs e)
		{
			if (!menuItem1.Checked)
			{
				Guid GUID_RUNTIME_GRAB_MODE = new Guid("6417BB26-18B8-4318-9783-A081CBF01D09");
				playerConfig.SetParamValue(ref GUID_RUNTIME_GRAB_MODE, ComponentProperties.GrabMode.GRABMODE_VideoDecoder);

				menuItem1.Checked = true;
				menuItem2.Checked = false;
				menuItem3.Checked = false;
			}
		}

		private void GrabFromRenderer(object sender, System.EventArgs e)
		{
			if (!menuItem2.Checked)
			{
				Guid GUID_RUNTIME_GRAB_MODE = new Guid("6417BB26-18B8-4318-9783-A081CBF01D09");
				playerConfig.SetParamValue(ref GUID_RUNTIME_GRAB_MODE, ComponentProperties.GrabMode.GRABMODE_VideoRenderer);

				menuItem2.Checked = true;
				menuItem1.Checked = false;
				menuItem3.Checked = false;
			}
		}

		private void GrabFromGrabber(object sender, System.EventArgs e)
		{
			if (!menuItem3.Checked)
			{
				Guid GUID_RUNTIME_GRAB_MODE = new Guid("6417BB26-18B8-4318-9783-A081CBF01D09");
				playerConfig.SetParamValue(ref GUID_RUNTIME_GRAB_MODE, ComponentProperties.GrabMode.GRABMODE_FrameGrabber);

				menuItem3.Checked = true;
				menuItem2.Checked = false;
				menuItem1.Checked = false;
			}
		}

		#endregion

		/// <summary>
		/// Change volume setting.
		/// </summary>
		private void PictureBoxMuteClick(object sender, System.EventArgs e)
		{
			// The border style doubles as the mute flag: None means sound is on, Fixed3D means
			// muted.
			if (pictureBoxMute.Enabled)
			{
				if (pictureBoxMute.BorderStyle == BorderStyle.None)
				{
					// Muting sends the slider minimum and disables the slider; unmuting resends
					// the slider's current value, so the last level comes back.
					SetVolume(-10000);
					pictureBoxMute.BorderStyle = BorderStyle.Fixed3D;
					pictureBoxMute.Image = imageListSettings.Images[3];
					trackBarVolume.Enabled = false;
				}
				else
				{
					SetVolume(trackBarVolume.Value);
					pictureBoxMute.BorderStyle = BorderStyle.None;
					pictureBoxMute.Image = imageListSettings.Images[2];
					trackBarVolume.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Brightness, saturation and hue resets send 0 and move the slider to 0, so the slider and
		/// the player agree.
		/// </summary>
		private void ButtonBrightnessClick(object sender, System.EventArgs e)
		{
			if (playerConfig != null && buttonBrightness.Enabled)
			{
				Guid GUID_RUNTIME_BRIGHTNESS = new Guid("6DEEF5AD-09BD-4097-B3B7-AF7440FCE507");
				playerConfig.SetParamValue(ref GUID_RUNTIME_BRIGHTNESS, 0);
				trackBarBrightness.Value = 0;
			}
		}

		private void ButtonSaturationClick(object sender, System.EventArgs e)
		{
			if (playerConfig != null && buttonSaturation.Enabled)
			{
				Guid GUID_RUNTIME_STATURATION = new Guid("987D7EEE-A00A-490c-BFF3-3500D958D794");
				playerConfig.SetParamValue(ref GUID_RUNTIME_STATURATION, 0);
				trackBarSaturation.Value = 0;
			}
		}

		private void ButtonHueClick(object sender, System.EventArgs e)
		{
			if (playerConfig != null && buttonHue.Enabled)
			{
				Guid GUID_RUNTIME_HUE = new Guid("9ED61A52-D270-4b1e-8391-AB502D757B19");
				playerConfig.SetParamValue(ref GUID_RUNTIME_HUE, 0);
				trackBarHue.Value = 0;
			}
		}

		private void ButtonGammaClick(object sender, System.EventArgs e)
		{
			if (playerConfig != null && buttonGamma.Enabled)
			{
				Guid GUID_RUNTIME_GAMMA = new Guid("2CBE9EE2-6A15-4794-AE6F-4DBF4ED4E1E2");
				// The gamma reset sends 1, and the slider goes to 200 because the scroll handler
				// divides by 200 (200/200 = 1.0).
				playerConfig.SetParamValue(ref GUID_RUNTIME_GAMMA, 1);
				trackBarGamma.Value = 200;
			}
		}

		/// <summary>
		/// Passes the form's own window handle as the value of the show-graph parameter.
		/// </summary>
		private void ShowGraph(object sender, System.EventArgs e)
		{
			if (playerConfig != null)
			{
				Guid GUID_ECMP_SHOW_GRAPH = new Guid("B517512C-10EF-4a15-B09D-9B0A1EE4B3AA");
				playerConfig.SetParamValue(ref GUID_ECMP_SHOW_GRAPH, this.Handle);
			}
		}

		private void ShowFiltersList(object sender, System.EventArgs e)
		{
			// The placeholder is stored in strFiltersList itself and stays there until
			// DisableControls clears it on the next open.
			if (strFiltersList == "")
			{
				strFiltersList = "Filters list is empty.";
			}

			MessageBox.Show(strFiltersList, "Filters List");
		}

		/// <summary>
		///  Allow switching of video renderers at runtime.
		/// </summary>
		private void VideoRendererChanged(object sender, System.EventArgs e)
		{
			string strRendererName = "";
			if (strVideoRendererGuid == "{51B4ABF3-748F-4E3B-A276-C828330E926A}")
			{
				strVideoRendererGuid = "{B87BEB7B-8D29-423F-AE4D-6582C10175AC}";
				strRendererName = "VMR7";
				menuVideoRenderer.Text = "Change Video Renderer to VMR9";
			}
			else
			{
				strVideoRendererGuid = "{51B4ABF3-748F-4E3B-A276-C828330E926A}";
				strRendererName = "VMR9";
				menuVideoRenderer.Text = "Change Video Renderer to VMR7";
			}

			// Both branches set strRendererName, so the notice appears on every click.
			if (!strRendererName.Equals(""))
			{
				string strMessageStatus = string.Format("Video renderer has changed to {0}. \n", strRendererName);
				strMessageStatus += "To start using selected video render, please reopen the media file.";
				MessageBox.Show(strMessageStatus, "Information");
			}
		}

		/// <summary>
		/// Change aspect ratio proportions
		/// </summary>
		private void AspectRatioChanged(object sender, System.EventArgs e)
		{
			if (playerConfig != null)
			{
				//-----Width-----
				Guid GUID_VIDEO_WIDTH = new Guid("9387FFBD-80D1-45b0-8CEB-5A07FCAB504D");
				double dbOldAspectXValue = Convert.ToDouble(playerConfig.GetParamValue(ref GUID_VIDEO_WIDTH, null));
				try
				{
					playerConfig.SetParamValue(ref GUID_VIDEO_WIDTH, Convert.ToDouble(textBoxAspectX.Text));
				}
				catch (Exception)
				{
					MessageBox.Show("Can`t set value of ECMP_Video_AspectX property.", "PlayerSample");
					textBoxAspectX.Text = dbOldAspectXValue.ToString();
				}

				//-----Height-----
				Guid GUID_VIDEO_HEIGHT = new Guid("55B0C94E-EF60-4e70-8221-1BA9864766FB");
				double dbOldAspectYValue = Convert.ToDouble(playerConfig.GetParamValue(ref GUID_VIDEO_HEIGHT, null));
				try
				{
					playerConfig.SetParamValue(ref GUID_VIDEO_HEIGHT, Convert.ToDouble(textBoxAspectY.Text));
				}
				catch (Exception)
				{
					MessageBox.Show("Can`t set value of ECMP_Video_AspectY property.", "PlayerSample");
					textBoxAspectY.Text = dbOldAspectYValue.ToString();
				}

				//----Relayout-----
				Guid GUID_VIDEO_RELAYOUT = new Guid("18A98085-3107-4115-9089-3128C832F72A");
				// Sent after both axes are set, so the video is laid out once with both values.
				playerConfig.SetParamValue(ref GUID_VIDEO_RELAYOUT, null);
			}
		}
		#endregion

		/// <summary>
		/// Callback event for MPF modules callback notify.
		/// </summary>
		private void ModuleCallbackNotifyEvent(System.Collections.ArrayList guidList)
		{
			if (this.InvokeRequired)
			{
				InvokeCallbackMethod invokeMethod = new InvokeCallbackMethod(ModuleCallbackNotifyEvent);
				this.Invoke(invokeMethod, new object[] { guidList });
			}
			else
			{
				Guid GUID_ECMP_STATE = new Guid("CC83E045-D8A6-4a06-AC8B-1CEA6E5AC2EC");
				if (guidList.Contains(GUID_ECMP_STATE))
				{
					// The state code picks the branch below; the graph state is read every time
					// but is used only by the state-change branch.
					int state = Convert.ToInt32(playerConfig.GetParamValue(ref GUID_ECMP_STATE, null));
					Guid GUID_ECMP_GRAPHSTATE = new Guid("502A2BFE-EBCF-4602-96C1-9F5EC7AF2C6C");
					int graphState = (int)playerConfig.GetParamValue(ref GUID_ECMP_GRAPHSTATE, null);

					// State change notification.
					if (state == 32773)
					{
						if (graphState == (int)FilterState.State_Running)
						{
							toolBarButtonPlay.Enabled = false;
							toolBarButtonPause.Enabled = true;
							toolBarButtonStop.Enabled = true;
						}
						else if (graphState == (int)FilterState.State_Paused)
						{
							toolBarButtonPlay.Enabled = true;
							toolBarButtonPause.Enabled = false;
							// A Paused report after Stop leaves Stop disabled, because Stop set
							// isStopped; after Pause, isStopped is false, so Stop stays enabled.
							toolBarButtonStop.Enabled = isStopped == true ? false : true;
						}
					}
					// Duration change notification.
					else if (state == 32772)
					{
						if (playerConfig != null)
						{
							// GUID_STREAM_DURATION - ECMP_Stream_Duration.
							Guid GUID_STREAM_DURATION = new Guid("D6D78DD7-0CA9-45fc-AAED-DEC49E9CD603");
							double stDuration = Convert.ToDouble(playerConfig.GetParamValue(ref GUID_STREAM_DURATION, null));
							// Duration work is redone only when the value changes. The TimeSpan is
							// built from seconds times 10^7 ticks: for example, 90.5 s shows
							// 00:01:30.5000000, with Maximum 90 and LargeChange 9.
							if (stDuration != streamDuration)
							{
								streamDuration = stDuration;
								statusBar.Panels[2].Text = string.Format("Duration: {0}", new TimeSpan((long)(streamDuration * 10000000)));
								trackBar.Maximum = (int)streamDuration;
								trackBar.LargeChange = trackBar.Maximum / 10;
							}

							// GUID_CLOCK_OFFSET.
							if (!trackBarMousePressed && streamDuration != 0.0)
							{
								Guid GUID_CLOCK_OFFSET = new Guid("45F592ED-DEAF-46ae-9A8B-FBCC21341DA9");
								double currentPosition = Convert.ToDouble(playerConfig.GetParamValue(ref GUID_CLOCK_OFFSET, null));

								// Fix for DVD, because clock offset sometimes can sow more than total duration.
								if (currentPosition > streamDuration)
								{
									currentPosition = streamDuration;
								}

								statusBar.Panels[1].Text = string.Format("Position: {0}", new TimeSpan((long)(currentPosition * 10000000)));
								// The position is scaled to the whole-second Maximum: for example,
								// 45.25 s of 90.5 s with Maximum 90 gives Value 45.
								trackBar.Value = (int)(trackBar.Maximum * (currentPosition / streamDuration));
							}
						}
					}
					else if (state == (int)EventCode.EC_COMPLETE)
					{
						// Stop writes "Stopped" first; the line after it overwrites that with
						// "Completed".
						Stop();
						statusBar.Panels[0].Text = "Current state: Completed";
					}
				}
			}
		}

		#region Event Handler Controls

		/// <summary>
		/// Only the left button starts a drag; the flag stays set until the matching left-button
		/// release.
		/// </summary>
		private void TrackBarMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				trackBarMousePressed = true;
			}
		}

		private void TrackBarMouseUp(object sender, MouseEventArgs e)
		{
			// Maximum is 0 only when the duration is under one second, and the check keeps the
			// division below off zero.
			if (e.Button == MouseButtons.Left && trackBarMousePressed && trackBar.Maximum != 0)
			{
				// Converts the thumb back to seconds: Value 45 with Maximum 90 and duration 90.5
				// seeks to 45.25 s.
				double currentValue = (trackBar.Value * streamDuration) / trackBar.Maximum;

				Guid GUID_CLOCK_OFFSET = new Guid("45F592ED-DEAF-46ae-9A8B-FBCC21341DA9");
				playerConfig.SetParamValue(ref GUID_CLOCK_OFFSET, currentValue);
				trackBarMousePressed = false;
			}
		}

		/// <summary>
		/// The brightness, saturation and hue sliders forward their raw value on each scroll step.
		/// </summary>
		private void TrackBarBrightnessScroll(object sender, System.EventArgs e)
		{
			Guid GUID_RUNTIME_BRIGHTNESS = new Guid("6DEEF5AD-09BD-4097-B3B7-AF7440FCE507");
			playerConfig.SetParamValue(ref GUID_RUNTIME_BRIGHTNESS, trackBarBrightness.Value);
		}

		private void TrackBarSaturationScroll(object sender, System.EventArgs e)
		{
			Guid GUID_RUNTIME_STATURATION = new Guid("987D7EEE-A00A-490c-BFF3-3500D958D794");
			playerConfig.SetParamValue(ref GUID_RUNTIME_STATURATION, trackBarSaturation.Value);
		}

		private void TrackBarHueScroll(object sender, System.EventArgs e)
		{
			Guid GUID_RUNTIME_HUE = new Guid("9ED61A52-D270-4b1e-8391-AB502D757B19");
			playerConfig.SetParamValue(ref GUID_RUNTIME_HUE, trackBarHue.Value);
		}

		private void TrackBarGammaScroll(object sender, System.EventArgs e)
		{
			Guid GUID_RUNTIME_GAMMA = new Guid("2CBE9EE2-6A15-4794-AE6F-4DBF4ED4E1E2");
			// Slider 400 becomes a gamma of 2.0; GetInformation applies the inverse, times 200,
			// when it reads gamma back.
			double gammaValue = trackBarGamma.Value / 200.0;
			playerConfig.SetParamValue(ref GUID_RUNTIME_GAMMA, gammaValue);
		}

		/// <summary>
		/// Scroll events come only from the enabled slider, and the slider is disabled while muted,
		/// so this handler cannot undo a mute.
		/// </summary>
		private void TrackBarVolumeScroll(object sender, System.EventArgs e)
		{
			SetVolume(trackBarVolume.Value);
		}

		/// <summary>
		/// This also fires when GetInformation selects an item, which sends that same rate back to
		/// the player.
		/// </summary>
		private void PlaybackRateChanged(object sender, System.EventArgs e)
		{
			if (playerConfig != null)
			{
				double playbackRateValue = Convert.ToDouble(comboBoxPlaybackRate.SelectedItem);

				Guid GUID_RUNTIME_PLAYBACK_RATE = new Guid("B5D52232-DBDD-4aa6-98D7-FDB9202617E1");
				playerConfig.SetParamValue(ref GUID_RUNTIME_PLAYBACK_RATE, playbackRateValue);
			}
		}
		#endregion

		/// <summary>
		/// Shuts the player down in order: stop, clear its parent window, unregister and dispose
		/// the callback, then dispose the configuration interface and end the application.
		/// </summary>
		private void CloseEvent(object sender, System.EventArgs e)
		{
			if (playerConfig != null)
			{
				// Stop Player before Form will be closed
				Guid GUID_STATE = new Guid("D9C285C8-6075-4f4d-889C-3BBDF646551B");
				// Same parameter and value that Stop uses to stop playback.
				playerConfig.SetParamValue(ref GUID_STATE, 1);

				// Shutdown Player before Form will be closed
				Guid GUID_ATTRIBUTE_PARENT_HANDLE = new Guid("E1ED126E-767A-4b41-A252-B8B064945DA4");
				playerConfig.SetParamValue(ref GUID_ATTRIBUTE_PARENT_HANDLE, 0);

				// Shutdown callback interface.
				if (callbackNotify != null)
				{
					playerConfig.UnRegisterFromNotifies(callbackNotify);

					callbackNotify.Dispose();
					callbackNotify = null;
				}

				playerConfig.Dispose();
				playerConfig = null;
			}
			Application.Exit();
		}

		/// <summary>
		/// Remembers a minimize; on the next restore the client area is reset to 880x460. Every
		/// resize asks the player to relayout its video in the picture box.
		/// </summary>
		private void Resized(object sender, System.EventArgs e)
		{
			if (WindowState == FormWindowState.Minimized)
			{
				formMinimized = true;
			}
			else if (formMinimized)
			{
				formMinimized = false;
				ClientSize = new System.Drawing.Size(880, 460);
			}

			if (playerConfig != null)
			{
				Guid GUID_RUNTIME_RELAYOUT = new Guid("18A98085-3107-4115-9089-3128C832F72A");
				playerConfig.SetParamValue(ref GUID_RUNTIME_RELAYOUT, null);
			}
		}

		/// <summary>
		/// Moving the form only asks the player to repaint its video.
		/// </summary>
		private void Moved(object sender, System.EventArgs e)
		{
			if (playerConfig != null)
			{
				Guid GUID_RUNTIME_REPAINTVIDEO = new Guid("7BB8098F-A205-4d33-B525-21EA9B63B418");
				playerConfig.SetParamValue(ref GUID_RUNTIME_REPAINTVIDEO, null);
			}
		}

		#region Player methods

		/// <summary>
		/// Stop playing.
		/// </summary>
		private void Stop()
		{
			if (playerConfig != null)
			{
				// Set stop state.
				Guid GUID_STATE = new Guid("D9C285C8-6075-4f4d-889C-3BBDF646551B");
				playerConfig.SetParamValue(ref GUID_STATE, 1);

				// Switch Play out button to Stop button.
				Guid GUID_PFNC_STOP = new Guid("A7690E5D-EA5A-4389-A459-8D97F71754DB");
				playerConfig.SetParamValue(ref GUID_PFNC_STOP, 1);

				isStopped = true;
				statusBar.Panels[0].Text = "Current state: Stopped";
			}
		}

		/// <summary>
		/// Start playing.
		/// </summary>
		private void Play()
		{
			if (playerConfig != null)
			{
				// Set play state.
				Guid GUID_STATE = new Guid("D6F1D09A-D007-4429-84EC-8DA34396CE06");
				playerConfig.SetParamValue(ref GUID_STATE, 1);

				isStopped = false;
				statusBar.Panels[0].Text = "Current state: Running...";
			}
		}

		/// <summary>
		/// Pause playing.
		/// </summary>
		private void Pause()
		{
			if (playerConfig != null)
			{
				// Switch Stop button to Play out button.
				Guid GUID_PFNC_PAUSE = new Guid("A7690E5D-EA5A-4389-A459-8D97F71754DB");
				playerConfig.SetParamValue(ref GUID_PFNC_PAUSE, 1);

				isStopped = false;
				statusBar.Panels[0].Text = "Current state: Paused";
			}
		}

		/// <summary>
		/// Try to set volume.
		/// </summary>
		/// <param name="value">The volume value.</param>
		private void SetVolume(int value)
		{
			if (playerConfig != null)
			{
				Guid GUID_RUNTIME_VOLUME = new Guid("B770D577-3DFA-44ba-8D65-B66DDE7737EE");
				playerConfig.SetParamValue(ref GUID_RUNTIME_VOLUME, value);
			}
		}

		#endregion

		/// <summary>
		/// Get enabled information and values of all controls.
		/// </summary>
		private void GetInformation()
		{
			// Get brightness.
			Guid GUID_RUNTIME_BRIGHTNESS = new Guid("6DEEF5AD-09BD-4097-B3B7-AF7440FCE507");
			int brightnessValue = Convert.ToInt32(playerConfig.GetParamValue(ref GUID_RUNTIME_BRIGHTNESS, null));
			trackBarBrightness.Value = brightnessValue;

			// Get saturation.
			Guid GUID_RUNTIME_STATURATION = new Guid("987D7EEE-A00A-490c-BFF3-3500D958D794");
			int saturationValue = Convert.ToInt32(playerConfig.GetParamValue(ref GUID_RUNTIME_STATURATION, null));
			trackBarSaturation.Value = saturationValue;

			// Get hue.
			Guid GUID_RUNTIME_HUE = new Guid("9ED61A52-D270-4b1e-8391-AB502D757B19");
			int hueValue = Convert.ToInt32(playerConfig.GetParamValue(ref GUID_RUNTIME_HUE, null));
			trackBarHue.Value = hueValue;

			// Get gamma.
			Guid GUID_RUNTIME_GAMMA = new Guid("2CBE9EE2-6A15-4794-AE6F-4DBF4ED4E1E2");
			double gammaValue = Convert.ToDouble(playerConfig.GetParamValue(ref GUID_RUNTIME_GAMMA, null));
			// Gamma 1.0 maps to 200; a reported 0.0 maps to the slider minimum 1, since value/200
			// never reaches 0.
			if (gammaValue != 0.0) trackBarGamma.Value = Convert.ToInt32(gammaValue * 200);
			else trackBarGamma.Value = trackBarGamma.Minimum;

			// Get Aspect Ratio.
			Guid GUID_VIDEOWIDTH = new Guid("9387FFBD-80D1-45b0-8CEB-5A07FCAB504D");
			double dbAspectXValue = Convert.ToDouble(playerConfig.GetParamValue(ref GUID_VIDEOWIDTH, null));
			textBoxAspectX.Text = dbAspectXValue.ToString();
			Guid GUID_VIDEOHEIGHT = new Guid("55B0C94E-EF60-4e70-8221-1BA9864766FB");
			double dbAspectYValue = Convert.ToDouble(playerConfig.GetParamValue(ref GUID_VIDEOHEIGHT, null));
			textBoxAspectY.Text = dbAspectYValue.ToString();

			// Get volume.
			Guid GUID_RUNTIME_VOLUME = new Guid("B770D577-3DFA-44ba-8D65-B66DDE7737EE");
			trackBarVolume.Value = Convert.ToInt32(playerConfig.GetParamValue(ref GUID_RUNTIME_VOLUME, null));

			// Get Playback rate.
			Guid GUID_RUNTIME_PLAYBACK_RATE = new Guid("B5D52232-DBDD-4aa6-98D7-FDB9202617E1");
			object paramValue = playerConfig.GetParamValue(ref GUID_RUNTIME_PLAYBACK_RATE, null);
			// The rate box is enabled only when the reported rate equals one of its four items;
			// otherwise it stays disabled.
			if (comboBoxPlaybackRate.Items.Contains(paramValue))
			{
				comboBoxPlaybackRate.SelectedItem = paramValue;
				comboBoxPlaybackRate.Enabled = true;
			}

			// Get audio decoder name.
			Guid GUID_PINFO_FILTER_AUDIO_NAME = new Guid("3E6BEE64-11CA-4577-A4B4-56DCD97D484D");
			labelAudioDecoderName.Text = string.Format("Audio decoder name: {0}", playerConfig.GetParamValue(ref GUID_PINFO_FILTER_AUDIO_NAME, null));

			// Get video decoder name.
			Guid GUID_PINFO_FILTER_VIDEO_NAME = new Guid("79DCC8C6-087C-4fd1-82D1-01A9FF1CC604");
			labelVideoDecoderName.Text = string.Format("Video decoder name: {0}", playerConfig.GetParamValue(ref GUID_PINFO_FILTER_VIDEO_NAME, null));

			// Get graph filters count.
			Guid GUID_PINFO_FILTERS_COUNT = new Guid("B89B002E-648D-49c8-8631-6D3D2A2EF1D6");
			int valFiltersCount = Convert.ToInt32(playerConfig.GetParamValue(ref GUID_PINFO_FILTERS_COUNT, null));
			// Read filters list.
			if (valFiltersCount != 0)
			{
				for (int i = 0; i < valFiltersCount; i++)
				{
					Guid GUID_PINFO_FILTER_NAME = new Guid("9083A41A-7F0F-4e21-83CD-DE8850955623");
					// The id string is compared with brace-wrapped CLSID strings and used as a
					// registry key name, so it is expected in that form.
					FilterNameByID(playerConfig.GetParamValue(ref GUID_PINFO_FILTER_NAME, i).ToString());
				}
			}

			// Get video picture width and height.
			// the second group of this GUID is not hex in the sources (lost): 7000 stands in its place
			Guid GUID_IMAGE_WIDTH = new Guid("1071C63E-7000-4d2c-A46E-D0ADA3B22C91");
			Guid GUID_IMAGE_HEIGHT = new Guid("BEB1FB46-3A1C-4402-8B84-3134ED3AAED4");
			// Both dimensions are read as integers and shown in the top panel as "W x H".
			int iImageWidth = Convert.ToInt32(playerConfig.GetParamValue(ref GUID_IMAGE_WIDTH, null));
			int iImageHeight = Convert.ToInt32(playerConfig.GetParamValue(ref GUID_IMAGE_HEIGHT, null));
			labelImageSize.Text = string.Format("Image size: {0} x {1}", iImageWidth, iImageHeight);

			// Get grab mode for setting.
			Guid GUID_RUNTIME_GRAB_MODE = new Guid("6417BB26-18B8-4318-9783-A081CBF01D09");
			// Resends the grab mode chosen in the menu, deriving it from whichever item is
			// checked, with the decoder as the fallback.
			ComponentProperties.GrabMode grabMode = ComponentProperties.GrabMode.GRABMODE_VideoDecoder;
			if (menuItem2.Checked) grabMode = ComponentProperties.GrabMode.GRABMODE_VideoRenderer;
			else if (menuItem3.Checked) grabMode = ComponentProperties.GrabMode.GRABMODE_FrameGrabber;
			playerConfig.SetParamValue(ref GUID_RUNTIME_GRAB_MODE, grabMode);

			// The seek bar is enabled last, after every other value has been loaded without
			// throwing.
			trackBar.Enabled = true;
		}

		/// <summary>
		/// Get filter name by Filter ID.
		/// </summary>
		/// <param name="filterGuid">Specifies which filter to seek for name</param>
		private void FilterNameByID(string filterGuid)
		{
			bool isFilterOK = false;

			if (filterGuid.Equals("{51B4ABF3-748F-4E3B-A276-C828330E926A}"))
				labelVideoRendererName.Text = string.Format("Video renderer name: {0}", "VMR9");
			else if (filterGuid.Equals("{B87BEB7B-8D29-423F-AE4D-6582C10175AC}"))
				labelVideoRendererName.Text = string.Format("Video renderer name: {0}", "VMR7");

			// Get the filter name from xml file.
			try
			{
				XmlDocument XmlDoc = new XmlDocument();
				XmlDoc.XmlResolver = null;
				XmlDoc.Load(currentPath + "\\filters.xml");
				XmlNodeList nodes = XmlDoc.GetElementsByTagName("Filter");

				// Read the list.
				if (nodes != null)
				{
					foreach (XmlNode node in nodes)
					{
						// Both sides are upper-cased, so GUID case in the XML does not matter; the
						// first matching element wins.
						if (node.Attributes["GUID"].Value.ToUpper() == filterGuid.ToUpper())
						{
							strFiltersList += node.Attributes["Name"].Value;
							isFilterOK = true;
							break;
						}
					}
				}
			}
			catch (Exception)
			{
			}

			// Get filter name by ID from the registry.
			if (!isFilterOK)
			{
				// The key is opened read-only and closed after its default value is read.
				RegistryKey rkPath = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + filterGuid, false);
				if (rkPath != null)
				{
					object objFilterName = rkPath.GetValue("");
					if (objFilterName != null)
					{
						strFiltersList += objFilterName.ToString();
						isFilterOK = true;
					}
					rkPath.Close();
				}

				if (!isFilterOK)
				{
					strFiltersList += "Unknown filter";
				}
			}

			// The id is appended on every path, so each filter line ends with " - {id}" and a
			// newline.
			strFiltersList += " - " + filterGuid + "\n";
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// The [STAThread] attribute gives the UI thread a single-threaded COM apartment, which
			// the ActiveX control and the dialogs expect.
			Application.Run(new Form1());
		}

		/// <summary>
		/// Matches ModuleCallbackNotifyEvent's signature so the handler can re-invoke itself on the
		/// UI thread.
		/// </summary>
		private delegate void InvokeCallbackMethod(System.Collections.ArrayList guids);
	}
}
