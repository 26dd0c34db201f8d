/*
 * Main window code: the constructor builds and configures the Eyeshot viewport, and the Load
 * handler then restores window placement, view options and preferences from programConfig, sets up
 * translation and rebuilds the viewport layers. The vpp property keeps the viewport's mouse and
 * key handlers attached to whichever instance is current. CurrentID and CurrentDistM push their
 * changes into the scene through SceneUpdatePipeChange and SceneUpdateDistChange. The navigation
 * buttons move, zoom and rotate the camera, each ending with the same refresh sequence. Closing
 * the form saves the project and shuts down the helper form and COM interface.
 */
namespace TORLATIX.AlnoLor
{
	using TORLATIX.Core;
	using devDept.Geometry;
	using devDept.Eyeshot;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using Microsoft.VisualBasic.CompilerServices;
	
	public partial class frmMain : Form
	{
		
		/// <summary>
		/// The setter unhooks the five handlers from the old viewport before hooking them to the
		/// new one, so replacing the viewport neither leaves the old instance feeding events into
		/// the form nor subscribes a handler twice.
		/// </summary>
		internal virtual clsVPP vpp
		{
			get { return _vpp; }
			set
			{
				if (_vpp != null)
				{
					_vpp.MouseMove -= vpp_MouseMove;
					_vpp.MouseDown -= vpp_MouseDown;
					_vpp.MouseDoubleClick -= vpp_MouseDoubleClick;
					_vpp.KeyDown -= vpp_KeyDown;
					_vpp.MouseUp -= vpp_MouseUp;
				}
				_vpp = value;
				if (_vpp != null)
				{
					_vpp.MouseMove += vpp_MouseMove;
					_vpp.MouseDown += vpp_MouseDown;
					_vpp.MouseDoubleClick += vpp_MouseDoubleClick;
					_vpp.KeyDown += vpp_KeyDown;
					_vpp.MouseUp += vpp_MouseUp;
				}
			}
		}
		
		public string CurrentID
		{
			get { return m_currentID; }
			set
			{
				// A case-sensitive comparison; assigning the ID that is already current does
				// nothing, so the scene is only rebuilt, with 0 as the argument, when the ID
				// really changes.
				if (Operators.CompareString(m_currentID, value, false) != 0)
				{
					m_currentID = value;
					SceneUpdatePipeChange(0d);
				}
			}
		}
		
		public double CurrentDistM
		{
			get { return m_currentDistM; }
			// Without a current pipe the value is not stored at all, but SceneUpdateDistChange
			// still runs. Otherwise the value is clamped to the range 0 to LengthM and snapped to
			// an end when it matches that end at three decimals: with LengthM 12.3456, an input of
			// 12.3452 rounds to 12.345 like the length and becomes 12.3456; 0.0004 rounds to 0 and
			// becomes 0; -2 becomes 0.
			set
			{
				if (m_currentPipe != null)
				{
					m_currentDistM = value;
					if (m_currentDistM < 0d)
						m_currentDistM = 0d;
					else if (Math.Round(m_currentDistM, 3) == 0d)
						m_currentDistM = 0d;
					
					if (m_currentDistM > m_currentPipe.LengthM)
						m_currentDistM = m_currentPipe.LengthM;
					else if (Math.Round(m_currentDistM, 3) == Math.Round(m_currentPipe.LengthM, 3))
						m_currentDistM = m_currentPipe.LengthM;
				}
				SceneUpdateDistChange();
			}
		}
		
		internal double DistIncrement
		{
			get { return m_increment; }
			set { m_increment = value; }
		}
		
		internal clsPipe CurrentMain
		{
			get { return m_currentMain; }
		}
		
		/// <summary>
		/// Handlers and defaults are set before InitializeComponent. The viewport is created after
		/// it, because its setup reads designer controls such as mnuContext, mnuShowStrip,
		/// ToolStrip1 and StatusStrip1.
		/// </summary>
		public frmMain(bool askForAA, bool askForHWAcceleration)
		{
			Load += frmMain_Load;
			Resize += frmMain_Resize;
			FormClosing += frmMain_FormClosing;
			m_currentSatNum = 0;
			m_LabelStack = new Stack<clsLabelText>();
			m_LabelFont = Control.DefaultFont;
			m_LabelFontColor = Color.Black;
			m_CircleStack = new Stack<clsLabelText>();
			// Default step sizes: 1 for distance changes and 10 for each rotate-button press.
			m_increment = 1d;
			m_angleIncrement = 10d;
			InitializeComponent();
			
			// Assigning through the property rather than the field is what attaches the mouse and
			// key handlers.
			vpp = new clsVPP();
			vpp.AmbientLight = Color.White;
			vpp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			vpp.AntiAliasing = askForAA;
			vpp.AskForFSAA = askForAA;
			vpp.AskForHardwareAcceleration = askForHWAcceleration;
			vpp.ForceHardwareAcceleration = clsW3D.programConfig.GetBool("form", "ForceHardwareAcceleration", true);
			vpp.Backface = new Backface(backfaceColorMethodType.SingleColor, Color.Black);
			vpp.Background = new Background(backgroundStyleType.LinearGradient, Color.White, Color.FromArgb(192, 192, 255), null);
			vpp.ContextMenuStrip = mnuContext;
			vpp.CoordinateSystemIcon = new CoordinateSystemIcon(new Font("Tahoma", 8.25f), Color.Black, Color.Red, Color.Green, Color.Blue, "X", "X", "Y", "Z", true);
			vpp.Cursor = Cursors.Default;
			vpp.DisplayMode = viewportDisplayType.Rendered;
			vpp.ForeColor = Color.Black;
			vpp.Grid = new Grid(new Point2D(-50d, -50d), new Point2D(100d, 100d), 10d, Color.Gray, Color.Black, false, false);
			vpp.Light1 = new Light(new Vector3D(1d, 1d, -1d), Color.White, Color.DimGray, true, true);
			vpp.Light2 = new Light(new Vector3D(-1d, -1d, -1d), Color.White, Color.DimGray, true, true);
			vpp.Light3 = new Light(new Vector3D(-1d, -1d, 1d), Color.White, Color.DimGray, true, true);
			vpp.Light4 = new Light(new Vector3D(1d, 1d, 1d), Color.White, Color.DimGray, true, true);
			vpp.Location = new Point(0, 31);
			vpp.Margin = new Padding(0);
			vpp.Name = "vpp";
			vpp.OriginSymbol = new OriginSymbol(20, originSymbolStyleType.Ball, new Font("Tahoma", 8.25f), Color.Black, Color.Red, Color.Green, Color.Blue, "", "", "", "", false, true);
			vpp.PickBoxSize = pickBoxSizeType.Large;
			vpp.PrintDocumentName = "AlnoLor";
			vpp.Rotate = new Rotate(MouseButtons.Middle, Keys.None, 1d, 10d, rotationStyleType.Trackball, true);
			vpp.Shadow = new Shadow(0.2, 0.2, false, 50L);
			vpp.Size = new Size(756, 624);
			vpp.TabIndex = 0;
			vpp.WaitCursorMode = viewportWaitCursorType.Auto;
			vpp.Top = 0;
			vpp.Left = 0;
			// The viewport first fills the client area. It is then pushed below the tool strip and
			// shortened by the strip's height when the strip menu item is checked.
			vpp.Width = ClientRectangle.Width;
			vpp.Height = ClientRectangle.Height;
			
			if (mnuShowStrip.Checked)
			{
				vpp.Top += ToolStrip1.Height;
				vpp.Height -= ToolStrip1.Height;
			}
			// When the status bar option is checked, the viewport gives up the status strip's
			// height at the bottom.
			if (mnuShowBar.Checked)
				vpp.Height -= StatusStrip1.Height;
			else
				vpp.Height += StatusStrip1.Height;
			
			Controls.Add(vpp);
		}
		
		private void frmMain_Load(object sender, EventArgs e)
		{
			// Window placement is restored from the "form" section, defaulting to 0, 0, 700 by
			// 500. If SILib reports that the form lies on no screen, it is moved back to the
			// top-left corner.
			Top = clsW3D.programConfig.GetInt("form", "top", 0);
			Left = clsW3D.programConfig.GetInt("form", "left", 0);
			Height = clsW3D.programConfig.GetInt("form", "height", 500);
			Width = clsW3D.programConfig.GetInt("form", "width", 700);
			
			// A display below 24 bits per pixel only produces an information message; loading
			// continues.
			if (Screen.PrimaryScreen.BitsPerPixel < 24)
				clsMB.InfoMsg(BitDepth.Text);
			
			Form form = this;
			if (!SILib.FormIsVisibleOnScreens(ref form))
			{
				Top = 0;
				Left = 0;
			}
			
			// The overhang tolerance is configured in degrees but stored in radians in the shared
			// static field; when unset it is 0.
			clsBase.m_overhangToleranceRadians = Utility.DegToRad(clsW3D.programConfig.GetDouble("geo", "overhang", 0d));
			
			mnuShowStrip.Checked = true;
			mnuShowBar.Checked = clsW3D.programConfig.GetBool("view", "bar", true);
			mnuShowViewButtons.Checked = clsW3D.programConfig.GetBool("view", "buttons", true);
			mnuShowMoveButtons.Checked = clsW3D.programConfig.GetBool("view", "move", true);
			mnuShowNavigationButtons.Checked = clsW3D.programConfig.GetBool("view", "navigate", true);
			mnuShowPlanSlider.Checked = clsW3D.programConfig.GetBool("view", "planSlider", false);
			mnuLayerPipes.Checked = clsW3D.programConfig.GetBool("view", "LayerPipes", true);
			mnuLayerLines.Checked = clsW3D.programConfig.GetBool("view", "LayerLines", true);
			mnuLayerShadows.Checked = clsW3D.programConfig.GetBool("view", "LayerShadows", true);
			mnuLayerMH.Checked = clsW3D.programConfig.GetBool("view", "LayerMH", true);
			mnuLayerCamera.Checked = clsW3D.programConfig.GetBool("view", "LayerCamera", true);
			mnuLayerPlan.Checked = clsW3D.programConfig.GetBool("view", "LayerPlan", true);
			mnuLayerFlow.Checked = clsW3D.programConfig.GetBool("view", "LayerFlow", true);
			mnuLayerSectInfo.Checked = clsW3D.programConfig.GetBool("view", "LayerSectInfo", false);
			mnuLayerMHInfo.Checked = clsW3D.programConfig.GetBool("view", "LayerMHInfo", false);
			mnuShowObsCodes.Checked = clsW3D.programConfig.GetBool("view", "obsCodes", true);
			mnuShowObsText.Checked = clsW3D.programConfig.GetBool("view", "obsText", true);
			mnuShowObsPics.Checked = clsW3D.programConfig.GetBool("view", "obsPics", true);
			mnuShowSectNames.Checked = clsW3D.programConfig.GetBool("view", "sectNames", true);
			mnuShowSectCounter.Checked = clsW3D.programConfig.GetBool("view", "sectCounter", true);
			mnuShowSectDiameter.Checked = clsW3D.programConfig.GetBool("view", "sectDiameter", false);
			mnuShowMHInfo.Checked = clsW3D.programConfig.GetBool("view", "showMHInfo", false);
			// The same menu item was set from "obsPics" a few lines above; this later
			// "showObsPics" value is the one that remains.
			mnuShowObsPics.Checked = clsW3D.programConfig.GetBool("view", "showObsPics", true);
			mnuTopmost.Checked = clsW3D.programConfig.GetBool("view", "topmost", false);
			
			// Preferences are created fresh and loaded from programConfig on every form load.
			clsW3D.prefs = new clsPrefs();
			clsW3D.prefs.Load(clsW3D.programConfig, null);
			
			// Translation happens only when the languages folder exists next to the application,
			// and the language defaults to "GERMANY". Without the folder, a message is shown,
			// clsW3D.translator is not set here and SetTranslatedStrings is skipped.
			string languagesPath = clsW3D.AppPath3D + "\\AlnoLorLanguages";
			if (Directory.Exists(languagesPath))
			{
				clsW3D.translator = new clsTranslation(languagesPath, "AlnoLor");
				string language = clsW3D.programConfig.GetString("view", "language", "GERMANY");
				clsW3D.translator.SetCurrentLanguage(clsW3D.translator.ValvaRiaName2EnmLanguages(language));
				clsW3D.translator.Translate(clsW3D.frmM);
				SetTranslatedStrings();
			}
			else
			{
				MessageBox.Show("Tranlation folder not found: " + languagesPath);
			}
			
			// The viewport's layer list is emptied and rebuilt with fourteen named layers in a
			// fixed order. Layer visibility, buttons and menus are set only after that.
			vpp.frmM = this;
			vpp.Entities.FrontFacingOnly = false;
			vpp.Layers.Clear();
			vpp.Layers.Add("w3d_Temp");
			vpp.Layers.Add("w3d_Arrows");
			vpp.Layers.Add("w3d_Pipe3D");
			vpp.Layers.Add("w3d_Lines3D");
			vpp.Layers.Add("w3d_Lines2DV");
			vpp.Layers.Add("w3d_Lines2DH");
			vpp.Layers.Add("w3d_MH2D");
			vpp.Layers.Add("w3d_MH3D");
			vpp.Layers.Add("w3d_Camera");
			vpp.Layers.Add("w3d_Plan");
			vpp.Layers.Add("w3d_SectInfo");
			vpp.Layers.Add("w3d_MHInfo");
			vpp.Layers.Add("w3d_Drawing");
			vpp.Layers.Add("w3d_Labels");
			SetLayerVisibility();
			SetButtonsAndMenus();
		}
		
		private void frmMain_Resize(object sender, EventArgs e)
		{
			// Keeps the track-bar panel aligned with the distance and forward buttons after every
			// resize.
			TrackBarPanel.Top = btnIncDist.Top;
			TrackBarPanel.Left = btnMoveForward.Left;
		}
		
		private void trackBarPlan_Scroll(object sender, EventArgs e)
		{
			// The slider only acts while a plan block exists. Its value is divided by 1000 and
			// mapped linearly between m_planMinZ and m_planMaxZ: with Z from 10 to 20, a value of
			// 250 gives 10 + 0.25 × 10 = 12.5. The plan and shadow lines are then rebuilt at that
			// height and the viewport is redrawn.
			if (m_planBlockRef != null)
			{
				m_planCurZ = m_planMinZ + trackBarPlan.Value / 1000d * (m_planMaxZ - m_planMinZ);
				RemovePlan();
				AddShadowLines();
				AddPlan();
				vpp.Invalidate();
			}
		}
		
		private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The project is saved first, then the helper form frmP is closed and disposed. If a
			// COM interface exists, it receives "CLOSED" with m_XMLError turned into text before
			// the interface is disposed.
			SaveAndCloseProject();
			clsW3D.frmP.Close();
			clsW3D.frmP.Dispose();
			if (clsW3D.COMInterface != null)
			{
				clsW3D.SendMsg("CLOSED", clsPipe.m_XMLError + "");
				clsW3D.COMInterface.Dispose();
			}
		}
		
		private void btnViewPersp_Click(object sender, EventArgs e)
		{
			ViewPersp();
		}
		
		private void btnViewOrthoTop_Click(object sender, EventArgs e)
		{
			ViewOrthoTop();
		}
		
		private void btnViewOrthoSide_Click(object sender, EventArgs e)
		{
			ViewOrthoSide();
		}
		
		private void btnViewOrthoFront_Click(object sender, EventArgs e)
		{
			ViewOrthoFront();
		}
		
		private void btnMoveUp_Click(object sender, EventArgs e)
		{
			// The third column of the camera rotation matrix is used as the camera's up direction.
			// Up moves the target against it and Down moves it along it, in both cases by 5% of
			// the camera distance, so at distance 40 each click shifts the view by 2 units.
			double[,] matrix = new double[4, 4];
			vpp.Camera.Rotation.ToMatrix(ref matrix);
			Vector3D up = new Vector3D(matrix[0, 2], matrix[1, 2], matrix[2, 2]);
			up.Normalize();
			Camera camera = vpp.Camera;
			camera.Target = camera.Target - 0.05 * vpp.Camera.Distance * up;
			// Every camera handler ends the same way: recompute the camera location from the new
			// target, distance or rotation, refit the clipping planes, redraw, and return focus to
			// the viewport so its KeyDown handler keeps receiving keys.
			vpp.Camera.UpdateLocation();
			vpp.AdjustNearAndFarPlanes();
			vpp.Invalidate();
			vpp.Focus();
		}
		
		private void btnMoveDown_Click(object sender, EventArgs e)
		{
			double[,] matrix = new double[4, 4];
			vpp.Camera.Rotation.ToMatrix(ref matrix);
			Vector3D up = new Vector3D(matrix[0, 2], matrix[1, 2], matrix[2, 2]);
			up.Normalize();
			Camera camera = vpp.Camera;
			camera.Target = camera.Target + 0.05 * vpp.Camera.Distance * up;
			vpp.Camera.UpdateLocation();
			vpp.AdjustNearAndFarPlanes();
			vpp.Invalidate();
			vpp.Focus();
		}
		
		private void btnMoveLeft_Click(object sender, EventArgs e)
		{
			double[,] matrix = new double[4, 4];
			Vector3D viewDir = modAlnoLor.VectorFromPoint(vpp.Camera.Target - vpp.Camera.Location);
			viewDir.Normalize();
			vpp.Camera.Rotation.ToMatrix(ref matrix);
			Vector3D up = new Vector3D(matrix[0, 2], matrix[1, 2], matrix[2, 2]);
			up.Normalize();
			// The sideways axis is the cross product of the normalised view direction and the up
			// vector. Left adds it to the target and Right subtracts it, again scaled by 5% of the
			// distance.
			Vector3D side = Vector3D.Cross(viewDir, up);
			Camera camera = vpp.Camera;
			camera.Target = camera.Target + 0.05 * vpp.Camera.Distance * side;
			vpp.Camera.UpdateLocation();
			vpp.AdjustNearAndFarPlanes();
			vpp.Invalidate();
			vpp.Focus();
		}
		
		private void btnMoveRight_Click(object sender, EventArgs e)
		{
			double[,] matrix = new double[4, 4];
			Vector3D viewDir = modAlnoLor.VectorFromPoint(vpp.Camera.Target - vpp.Camera.Location);
			viewDir.Normalize();
			vpp.Camera.Rotation.ToMatrix(ref matrix);
			Vector3D up = new Vector3D(matrix[0, 2], matrix[1, 2], matrix[2, 2]);
			up.Normalize();
			Vector3D side = Vector3D.Cross(viewDir, up);
			Camera camera = vpp.Camera;
			camera.Target = camera.Target - 0.05 * vpp.Camera.Distance * side;
			vpp.Camera.UpdateLocation();
			vpp.AdjustNearAndFarPlanes();
			vpp.Invalidate();
			vpp.Focus();
		}
		
		private void btnMoveForward_Click(object sender, EventArgs e)
		{
			Camera camera = vpp.Camera;
			// Forward divides the distance by 1.1 and Back multiplies it by 1.1, so the two steps
			// undo each other: 110 becomes 100, and 100 becomes 110 again.
			camera.Distance = camera.Distance / 1.1;
			vpp.Camera.UpdateLocation();
			vpp.AdjustNearAndFarPlanes();
			vpp.Invalidate();
			vpp.Focus();
		}
		
		private void btnReset_Click(object sender, EventArgs e)
		{
			// Resets the view by fitting the whole scene into the viewport.
			vpp.ZoomFit();
			vpp.Focus();
		}
		
		private void btnMoveBack_Click(object sender, EventArgs e)
		{
			Camera camera = vpp.Camera;
			camera.Distance = camera.Distance * 1.1;
			vpp.Camera.UpdateLocation();
			vpp.AdjustNearAndFarPlanes();
			vpp.Invalidate();
			vpp.Focus();
		}
		
		private void btnRotateUp_Click(object sender, EventArgs e)
		{
			double[,] matrix = new double[4, 4];
			Vector3D viewDir = modAlnoLor.VectorFromPoint(vpp.Camera.Target - vpp.Camera.Location);
			viewDir.Normalize();
			vpp.Camera.Rotation.ToMatrix(ref matrix);
			Vector3D up = new Vector3D(matrix[0, 2], matrix[1, 2], matrix[2, 2]);
			up.Normalize();
			Vector3D side = Vector3D.Cross(viewDir, up);
			// The rotation is about the sideways axis and is applied before the current rotation.
			// The comparison is exact, so only Control held alone gives the fine step of 0.01; any
			// other key state uses m_angleIncrement, which starts at 10.
			if (Control.ModifierKeys == Keys.Control)
				vpp.Camera.Rotation = new Quaternion(side, -0.01) * vpp.Camera.Rotation;
			else
				vpp.Camera.Rotation = new Quaternion(side, -m_angleIncrement) * vpp.Camera.Rotation;
			vpp.Camera.UpdateLocation();
			vpp.AdjustNearAndFarPlanes();
			vpp.Invalidate();
			vpp.Focus();
		}
	}
}
