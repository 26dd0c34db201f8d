using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Diagnostics;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.AlnoLor
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.btnIncDist = new System.Windows.Forms.Button();
			this.btnDecDist = new System.Windows.Forms.Button();
			this.btnSat = new System.Windows.Forms.Button();
			this.mnuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuShowStrip = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowBar = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowViewButtons = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowMoveButtons = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowNavigationButtons = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowPlanSlider = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLayer = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerPipes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerLines = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerShadows = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerMH = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerCamera = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerPlan = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerFlow = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerSectInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerMHInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLabels = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowObsText = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowObsCodes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowSectCounter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowSectNames = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowSectDiameter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowMHInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowObsPics = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuTopmost = new System.Windows.Forms.ToolStripMenuItem();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.btnViewOrthoSide = new System.Windows.Forms.Button();
			this.btnViewPersp = new System.Windows.Forms.Button();
			this.btnViewOrthoTop = new System.Windows.Forms.Button();
			this.btnViewOrthoFront = new System.Windows.Forms.Button();
			this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnNew = new System.Windows.Forms.ToolStripButton();
			this.btnOpenProject = new System.Windows.Forms.ToolStripButton();
			this.btnExport = new System.Windows.Forms.ToolStripButton();
			this.btnPhoto = new System.Windows.Forms.ToolStripButton();
			this.btnPrint = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnPlanOpen = new System.Windows.Forms.ToolStripButton();
			this.btnPlanRemove = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.btnUndo = new System.Windows.Forms.ToolStripButton();
			this.btnPlanRotate90 = new System.Windows.Forms.ToolStripButton();
			this.btnPlanScaleXY = new System.Windows.Forms.ToolStripButton();
			this.btnPlanMoveXY = new System.Windows.Forms.ToolStripButton();
			this.btnRootMoveXY = new System.Windows.Forms.ToolStripButton();
			this.btnMainRotateZ = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnDrawCircle = new System.Windows.Forms.ToolStripButton();
			this.btnEnterLabel = new System.Windows.Forms.ToolStripButton();
			this.btnPrefs = new System.Windows.Forms.ToolStripButton();
			this.btnHelp = new System.Windows.Forms.ToolStripButton();
			this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
			this.Statusbar = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.btnMoveLeft = new System.Windows.Forms.Button();
			this.btnMoveRight = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.btnMoveForward = new System.Windows.Forms.Button();
			this.btnMoveBack = new System.Windows.Forms.Button();
			this.btnRotateLeft = new System.Windows.Forms.Button();
			this.btnRotateUp = new System.Windows.Forms.Button();
			this.btnRotateDown = new System.Windows.Forms.Button();
			this.btnRotateRight = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.Trans = new System.Windows.Forms.GroupBox();
			this.strRescale = new System.Windows.Forms.Label();
			this.strTest = new System.Windows.Forms.Label();
			this.ttUndo = new System.Windows.Forms.Label();
			this.ttPlanSlider = new System.Windows.Forms.Label();
			this.ShowPlanSlider = new System.Windows.Forms.Label();
			this.BitDepth = new System.Windows.Forms.Label();
			this.LayerMHInfo = new System.Windows.Forms.Label();
			this.ShowMHInfos = new System.Windows.Forms.Label();
			this.LayerSectInfo = new System.Windows.Forms.Label();
			this.LayerFlow = new System.Windows.Forms.Label();
			this.VisibleLabels = new System.Windows.Forms.Label();
			this.LayerPlan = new System.Windows.Forms.Label();
			this.LayerCamera = new System.Windows.Forms.Label();
			this.LayerMH = new System.Windows.Forms.Label();
			this.LayerGroundLines = new System.Windows.Forms.Label();
			this.LayerLines = new System.Windows.Forms.Label();
			this.LayerPipes = new System.Windows.Forms.Label();
			this.strMHwithMultipleExists = new System.Windows.Forms.Label();
			this.ShowObsPics = new System.Windows.Forms.Label();
			this.strDownScaleImg = new System.Windows.Forms.Label();
			this.ttRotUp = new System.Windows.Forms.Label();
			this.ttRotDown = new System.Windows.Forms.Label();
			this.ttRotRight = new System.Windows.Forms.Label();
			this.ttRotLeft = new System.Windows.Forms.Label();
			this.ttRight = new System.Windows.Forms.Label();
			this.ttLeft = new System.Windows.Forms.Label();
			this.ttDown = new System.Windows.Forms.Label();
			this.ttUp = new System.Windows.Forms.Label();
			this.ttBackwards = new System.Windows.Forms.Label();
			this.ttForward = new System.Windows.Forms.Label();
			this.ttOptiZoom = new System.Windows.Forms.Label();
			this.ttEnterSat = new System.Windows.Forms.Label();
			this.ttDecDist = new System.Windows.Forms.Label();
			this.ttIncDist = new System.Windows.Forms.Label();
			this.ttViewOrthoSide = new System.Windows.Forms.Label();
			this.ttViewOrthoFront = new System.Windows.Forms.Label();
			this.ttViewOrthoTop = new System.Windows.Forms.Label();
			this.ttViewPersp = new System.Windows.Forms.Label();
			this.ShowSectDiameter = new System.Windows.Forms.Label();
			this.ShowSectCounter = new System.Windows.Forms.Label();
			this.MBScaleY = new System.Windows.Forms.Label();
			this.MBScaleX = new System.Windows.Forms.Label();
			this.MBScaleXY = new System.Windows.Forms.Label();
			this.MBRemovePlan = new System.Windows.Forms.Label();
			this.ShowSectNames = new System.Windows.Forms.Label();
			this.ShowObsCodes = new System.Windows.Forms.Label();
			this.ShowObsText = new System.Windows.Forms.Label();
			this.InstallDXF = new System.Windows.Forms.Label();
			this.VisibleLayer = new System.Windows.Forms.Label();
			this.AlwaysOnTop = new System.Windows.Forms.Label();
			this.ShowNavButtons = new System.Windows.Forms.Label();
			this.ShowMoveButtons = new System.Windows.Forms.Label();
			this.ShowViewButtons = new System.Windows.Forms.Label();
			this.ShowStatusbar = new System.Windows.Forms.Label();
			this.ShowToolbar = new System.Windows.Forms.Label();
			this.HowToScaleY = new System.Windows.Forms.Label();
			this.HowToScaleX = new System.Windows.Forms.Label();
			this.HowToScale = new System.Windows.Forms.Label();
			this.HowToControlEyeshot = new System.Windows.Forms.Label();
			this.TrackBarPanel = new System.Windows.Forms.Panel();
			this.trackBarPlan = new System.Windows.Forms.TrackBar();
			this.mnuContext.SuspendLayout();
			this.ToolStrip1.SuspendLayout();
			this.StatusStrip1.SuspendLayout();
			this.Trans.SuspendLayout();
			this.TrackBarPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.trackBarPlan).BeginInit();
			this.SuspendLayout();
			//
			//btnIncDist
			//
			this.btnIncDist.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
			this.btnIncDist.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnIncDist.BackgroundImage");
			this.btnIncDist.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnIncDist.FlatStyle = FlatStyle.Flat;
			this.btnIncDist.Image = (System.Drawing.Image)resources.GetObject("btnIncDist.Image");
			this.btnIncDist.Location = new System.Drawing.Point(709, 14);
			this.btnIncDist.Name = "btnIncDist";
			this.btnIncDist.Size = new System.Drawing.Size(40, 40);
			this.btnIncDist.TabIndex = 4;
			this.btnIncDist.TabStop = false;
			this.btnIncDist.UseVisualStyleBackColor = true;
			//
			//btnDecDist
			//
			this.btnDecDist.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
			this.btnDecDist.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnDecDist.BackgroundImage");
			this.btnDecDist.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnDecDist.FlatStyle = FlatStyle.Flat;
			this.btnDecDist.Image = (System.Drawing.Image)resources.GetObject("btnDecDist.Image");
			this.btnDecDist.Location = new System.Drawing.Point(709, 105);
			this.btnDecDist.Name = "btnDecDist";
			this.btnDecDist.Size = new System.Drawing.Size(40, 40);
			this.btnDecDist.TabIndex = 12;
			this.btnDecDist.TabStop = false;
			this.btnDecDist.UseVisualStyleBackColor = true;
			//
			//btnSat
			//
			this.btnSat.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
			this.btnSat.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnSat.BackgroundImage");
			this.btnSat.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnSat.FlatStyle = FlatStyle.Flat;
			this.btnSat.Image = (System.Drawing.Image)resources.GetObject("btnSat.Image");
			this.btnSat.Location = new System.Drawing.Point(709, 59);
			this.btnSat.Name = "btnSat";
			this.btnSat.Size = new System.Drawing.Size(40, 40);
			this.btnSat.TabIndex = 13;
			this.btnSat.TabStop = false;
			this.btnSat.UseVisualStyleBackColor = true;
			//
			//mnuContext
			//
			this.mnuContext.Items.AddRange(new ToolStripItem[] {this.mnuShowStrip, this.mnuShowBar, this.mnuShowViewButtons, this.mnuShowMoveButtons, this.mnuShowNavigationButtons, this.mnuShowPlanSlider, this.ToolStripSeparator4, this.mnuLayer, this.mnuLabels, this.mnuShowObsPics, this.ToolStripSeparator2, this.mnuTopmost});
			this.mnuContext.Name = "ContextMenuStrip1";
			this.mnuContext.Size = new System.Drawing.Size(204, 236);
			//
			//mnuShowStrip
			//
			this.mnuShowStrip.Checked = true;
			this.mnuShowStrip.CheckOnClick = true;
			this.mnuShowStrip.CheckState = CheckState.Checked;
			this.mnuShowStrip.Name = "mnuShowStrip";
			this.mnuShowStrip.Size = new System.Drawing.Size(203, 22);
			this.mnuShowStrip.Text = "Show Toolstrip";
			//
			//mnuShowBar
			//
			this.mnuShowBar.Checked = true;
			this.mnuShowBar.CheckOnClick = true;
			this.mnuShowBar.CheckState = CheckState.Checked;
			this.mnuShowBar.Name = "mnuShowBar";
			this.mnuShowBar.Size = new System.Drawing.Size(203, 22);
			this.mnuShowBar.Text = "Show Statusbar";
			//
			//mnuShowViewButtons
			//
			this.mnuShowViewButtons.Checked = true;
			this.mnuShowViewButtons.CheckOnClick = true;
			this.mnuShowViewButtons.CheckState = CheckState.Checked;
			this.mnuShowViewButtons.Name = "mnuShowViewButtons";
			this.mnuShowViewButtons.Size = new System.Drawing.Size(203, 22);
			this.mnuShowViewButtons.Text = "Show View Buttons";
			//
			//mnuShowMoveButtons
			//
			this.mnuShowMoveButtons.Checked = true;
			this.mnuShowMoveButtons.CheckOnClick = true;
			this.mnuShowMoveButtons.CheckState = CheckState.Checked;
			this.mnuShowMoveButtons.Name = "mnuShowMoveButtons";
			this.mnuShowMoveButtons.Size = new System.Drawing.Size(203, 22);
			this.mnuShowMoveButtons.Text = "Show Move Buttons";
			//
			//mnuShowNavigationButtons
			//
			this.mnuShowNavigationButtons.Checked = true;
			this.mnuShowNavigationButtons.CheckOnClick = true;
			this.mnuShowNavigationButtons.CheckState = CheckState.Checked;
			this.mnuShowNavigationButtons.Name = "mnuShowNavigationButtons";
			this.mnuShowNavigationButtons.Size = new System.Drawing.Size(203, 22);
			this.mnuShowNavigationButtons.Text = "Show Navigation Buttons";
			//
			//mnuShowPlanSlider
			//
			this.mnuShowPlanSlider.Checked = true;
			this.mnuShowPlanSlider.CheckOnClick = true;
			this.mnuShowPlanSlider.CheckState = CheckState.Checked;
			this.mnuShowPlanSlider.Name = "mnuShowPlanSlider";
			this.mnuShowPlanSlider.Size = new System.Drawing.Size(203, 22);
			this.mnuShowPlanSlider.Text = "Show Plan Slider";
			//
			//ToolStripSeparator4
			//
			this.ToolStripSeparator4.Name = "ToolStripSeparator4";
			this.ToolStripSeparator4.Size = new System.Drawing.Size(200, 6);
			//
			//mnuLayer
			//
			this.mnuLayer.DropDownItems.AddRange(new ToolStripItem[] {this.mnuLayerPipes, this.mnuLayerLines, this.mnuLayerShadows, this.mnuLayerMH, this.mnuLayerCamera, this.mnuLayerPlan, this.mnuLayerFlow, this.mnuLayerSectInfo, this.mnuLayerMHInfo});
			this.mnuLayer.Name = "mnuLayer";
			this.mnuLayer.Size = new System.Drawing.Size(203, 22);
			this.mnuLayer.Text = "Visible Layer";
			//
			//mnuLayerPipes
			//
			this.mnuLayerPipes.Checked = true;
			this.mnuLayerPipes.CheckOnClick = true;
			this.mnuLayerPipes.CheckState = CheckState.Checked;
			this.mnuLayerPipes.Name = "mnuLayerPipes";
			this.mnuLayerPipes.Size = new System.Drawing.Size(198, 22);
			this.mnuLayerPipes.Text = "3D Pipes";
			//
			//mnuLayerLines
			//
			this.mnuLayerLines.Checked = true;
			this.mnuLayerLines.CheckOnClick = true;
			this.mnuLayerLines.CheckState = CheckState.Checked;
			this.mnuLayerLines.Name = "mnuLayerLines";
			this.mnuLayerLines.Size = new System.Drawing.Size(198, 22);
			this.mnuLayerLines.Text = "Pipe Lines";
			//
			//mnuLayerShadows
			//
			this.mnuLayerShadows.Checked = true;
			this.mnuLayerShadows.CheckOnClick = true;
			this.mnuLayerShadows.CheckState = CheckState.Checked;
			this.mnuLayerShadows.Name = "mnuLayerShadows";
			this.mnuLayerShadows.Size = new System.Drawing.Size(198, 22);
			this.mnuLayerShadows.Text = "Ground Lines";
			//
			//mnuLayerMH
			//
			this.mnuLayerMH.Checked = true;
			this.mnuLayerMH.CheckOnClick = true;
			this.mnuLayerMH.CheckState = CheckState.Checked;
			this.mnuLayerMH.Name = "mnuLayerMH";
			this.mnuLayerMH.Size = new System.Drawing.Size(198, 22);
			this.mnuLayerMH.Text = "Manholes";
			//
			//mnuLayerCamera
			//
			this.mnuLayerCamera.Checked = true;
			this.mnuLayerCamera.CheckOnClick = true;
			this.mnuLayerCamera.CheckState = CheckState.Checked;
			this.mnuLayerCamera.Name = "mnuLayerCamera";
			this.mnuLayerCamera.Size = new System.Drawing.Size(198, 22);
			this.mnuLayerCamera.Text = "Camera";
			//
			//mnuLayerPlan
			//
			this.mnuLayerPlan.Checked = true;
			this.mnuLayerPlan.CheckOnClick = true;
			this.mnuLayerPlan.CheckState = CheckState.Checked;
			this.mnuLayerPlan.Name = "mnuLayerPlan";
			this.mnuLayerPlan.Size = new System.Drawing.Size(198, 22);
			this.mnuLayerPlan.Text = "Plan";
			//
			//mnuLayerFlow
			//
			this.mnuLayerFlow.Checked = true;
			this.mnuLayerFlow.CheckOnClick = true;
			this.mnuLayerFlow.CheckState = CheckState.Checked;
			this.mnuLayerFlow.Name = "mnuLayerFlow";
			this.mnuLayerFlow.Size = new System.Drawing.Size(198, 22);
			this.mnuLayerFlow.Text = "Flow arrows";
			//
			//mnuLayerSectInfo
			//
			this.mnuLayerSectInfo.CheckOnClick = true;
			this.mnuLayerSectInfo.Name = "mnuLayerSectInfo";
			this.mnuLayerSectInfo.Size = new System.Drawing.Size(198, 22);
			this.mnuLayerSectInfo.Text = "Section Info as 3D text";
			//
			//mnuLayerMHInfo
			//
			this.mnuLayerMHInfo.CheckOnClick = true;
			this.mnuLayerMHInfo.Name = "mnuLayerMHInfo";
			this.mnuLayerMHInfo.Size = new System.Drawing.Size(198, 22);
			this.mnuLayerMHInfo.Text = "Manhole Info as 3D text";
			//
			//mnuLabels
			//
			this.mnuLabels.DropDownItems.AddRange(new ToolStripItem[] {this.mnuShowObsText, this.mnuShowObsCodes, this.mnuShowSectCounter, this.mnuShowSectNames, this.mnuShowSectDiameter, this.mnuShowMHInfo});
			this.mnuLabels.Name = "mnuLabels";
			this.mnuLabels.Size = new System.Drawing.Size(203, 22);
			this.mnuLabels.Text = "Visible Labels";
			//
			//mnuShowObsText
			//
			this.mnuShowObsText.Checked = true;
			this.mnuShowObsText.CheckOnClick = true;
			this.mnuShowObsText.CheckState = CheckState.Checked;
			this.mnuShowObsText.Name = "mnuShowObsText";
			this.mnuShowObsText.Size = new System.Drawing.Size(219, 22);
			this.mnuShowObsText.Text = "Show Observation Text";
			//
			//mnuShowObsCodes
			//
			this.mnuShowObsCodes.Checked = true;
			this.mnuShowObsCodes.CheckOnClick = true;
			this.mnuShowObsCodes.CheckState = CheckState.Checked;
			this.mnuShowObsCodes.Name = "mnuShowObsCodes";
			this.mnuShowObsCodes.Size = new System.Drawing.Size(219, 22);
			this.mnuShowObsCodes.Text = "Show Observation Code";
			//
			//mnuShowSectCounter
			//
			this.mnuShowSectCounter.Checked = true;
			this.mnuShowSectCounter.CheckOnClick = true;
			this.mnuShowSectCounter.CheckState = CheckState.Checked;
			this.mnuShowSectCounter.Name = "mnuShowSectCounter";
			this.mnuShowSectCounter.Size = new System.Drawing.Size(219, 22);
			this.mnuShowSectCounter.Text = "Show Section Counter";
			//
			//mnuShowSectNames
			//
			this.mnuShowSectNames.Checked = true;
			this.mnuShowSectNames.CheckOnClick = true;
			this.mnuShowSectNames.CheckState = CheckState.Checked;
			this.mnuShowSectNames.Name = "mnuShowSectNames";
			this.mnuShowSectNames.Size = new System.Drawing.Size(219, 22);
			this.mnuShowSectNames.Text = "Show Section Names";
			//
			//mnuShowSectDiameter
			//
			this.mnuShowSectDiameter.Checked = true;
			this.mnuShowSectDiameter.CheckOnClick = true;
			this.mnuShowSectDiameter.CheckState = CheckState.Checked;
			this.mnuShowSectDiameter.Name = "mnuShowSectDiameter";
			this.mnuShowSectDiameter.Size = new System.Drawing.Size(219, 22);
			this.mnuShowSectDiameter.Text = "Show Section Diameter";
			//
			//mnuShowMHInfo
			//
			this.mnuShowMHInfo.Checked = true;
			this.mnuShowMHInfo.CheckOnClick = true;
			this.mnuShowMHInfo.CheckState = CheckState.Checked;
			this.mnuShowMHInfo.Name = "mnuShowMHInfo";
			this.mnuShowMHInfo.Size = new System.Drawing.Size(219, 22);
			this.mnuShowMHInfo.Text = "Show Manhole Information";
			//
			//mnuShowObsPics
			//
			this.mnuShowObsPics.Checked = true;
			this.mnuShowObsPics.CheckOnClick = true;
			this.mnuShowObsPics.CheckState = CheckState.Checked;
			this.mnuShowObsPics.Name = "mnuShowObsPics";
			this.mnuShowObsPics.Size = new System.Drawing.Size(203, 22);
			this.mnuShowObsPics.Text = "Show Observation Pictures";
			//
			//ToolStripSeparator2
			//
			this.ToolStripSeparator2.Name = "ToolStripSeparator2";
			this.ToolStripSeparator2.Size = new System.Drawing.Size(200, 6);
			//
			//mnuTopmost
			//
			this.mnuTopmost.CheckOnClick = true;
			this.mnuTopmost.Name = "mnuTopmost";
			this.mnuTopmost.Size = new System.Drawing.Size(203, 22);
			this.mnuTopmost.Text = "Always on top";
			//
			//dlgOpen
			//
			this.dlgOpen.DefaultExt = "xml";
			this.dlgOpen.FileName = "AlnoLor";
			this.dlgOpen.Filter = "xml|*.xml";
			this.dlgOpen.Title = "Open an inspection";
			//
			//dlgSave
			//
			this.dlgSave.DefaultExt = "xml";
			this.dlgSave.FileName = "AlnoLor";
			this.dlgSave.Filter = "xml|*.xml";
			this.dlgSave.Title = "Save inspection";
			//
			//btnViewOrthoSide
			//
			this.btnViewOrthoSide.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnViewOrthoSide.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnViewOrthoSide.BackgroundImage");
			this.btnViewOrthoSide.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnViewOrthoSide.FlatStyle = FlatStyle.Flat;
			this.btnViewOrthoSide.Image = (System.Drawing.Image)resources.GetObject("btnViewOrthoSide.Image");
			this.btnViewOrthoSide.Location = new System.Drawing.Point(709, 562);
			this.btnViewOrthoSide.Name = "btnViewOrthoSide";
			this.btnViewOrthoSide.Size = new System.Drawing.Size(40, 40);
			this.btnViewOrthoSide.TabIndex = 24;
			this.btnViewOrthoSide.TabStop = false;
			this.btnViewOrthoSide.UseVisualStyleBackColor = true;
			//
			//btnViewPersp
			//
			this.btnViewPersp.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnViewPersp.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnViewPersp.BackgroundImage");
			this.btnViewPersp.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnViewPersp.FlatStyle = FlatStyle.Flat;
			this.btnViewPersp.Image = (System.Drawing.Image)resources.GetObject("btnViewPersp.Image");
			this.btnViewPersp.Location = new System.Drawing.Point(709, 608);
			this.btnViewPersp.Name = "btnViewPersp";
			this.btnViewPersp.Size = new System.Drawing.Size(40, 40);
			this.btnViewPersp.TabIndex = 25;
			this.btnViewPersp.TabStop = false;
			this.btnViewPersp.TextImageRelation = TextImageRelation.ImageAboveText;
			this.btnViewPersp.UseVisualStyleBackColor = true;
			//
			//btnViewOrthoTop
			//
			this.btnViewOrthoTop.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnViewOrthoTop.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnViewOrthoTop.BackgroundImage");
			this.btnViewOrthoTop.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnViewOrthoTop.FlatStyle = FlatStyle.Flat;
			this.btnViewOrthoTop.Image = (System.Drawing.Image)resources.GetObject("btnViewOrthoTop.Image");
			this.btnViewOrthoTop.Location = new System.Drawing.Point(663, 608);
			this.btnViewOrthoTop.Name = "btnViewOrthoTop";
			this.btnViewOrthoTop.Size = new System.Drawing.Size(40, 40);
			this.btnViewOrthoTop.TabIndex = 26;
			this.btnViewOrthoTop.TabStop = false;
			this.btnViewOrthoTop.UseVisualStyleBackColor = true;
			//
			//btnViewOrthoFront
			//
			this.btnViewOrthoFront.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnViewOrthoFront.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnViewOrthoFront.BackgroundImage");
			this.btnViewOrthoFront.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnViewOrthoFront.FlatStyle = FlatStyle.Flat;
			this.btnViewOrthoFront.Image = (System.Drawing.Image)resources.GetObject("btnViewOrthoFront.Image");
			this.btnViewOrthoFront.Location = new System.Drawing.Point(663, 562);
			this.btnViewOrthoFront.Name = "btnViewOrthoFront";
			this.btnViewOrthoFront.Size = new System.Drawing.Size(40, 40);
			this.btnViewOrthoFront.TabIndex = 27;
			this.btnViewOrthoFront.TabStop = false;
			this.btnViewOrthoFront.UseVisualStyleBackColor = true;
			//
			//ToolStrip1
			//
			this.ToolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.ToolStrip1.Items.AddRange(new ToolStripItem[] {this.btnNew, this.btnOpenProject, this.btnExport, this.btnPhoto, this.btnPrint, this.ToolStripSeparator1, this.btnPlanOpen, this.btnPlanRemove, this.ToolStripSeparator5, this.btnUndo, this.btnPlanRotate90, this.btnPlanScaleXY, this.btnPlanMoveXY, this.btnRootMoveXY, this.btnMainRotateZ, this.toolStripSeparator3, this.btnDrawCircle, this.btnEnterLabel, this.btnPrefs, this.btnHelp});
			this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new System.Drawing.Size(756, 31);
			this.ToolStrip1.TabIndex = 1;
			this.ToolStrip1.Text = "ToolStrip1";
			//
			//btnNew
			//
			this.btnNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnNew.Enabled = false;
			this.btnNew.Image = (System.Drawing.Image)resources.GetObject("btnNew.Image");
			this.btnNew.ImageScaling = ToolStripItemImageScaling.None;
			this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(28, 28);
			this.btnNew.Text = "&New";
			this.btnNew.Visible = false;
			//
			//btnOpenProject
			//
			this.btnOpenProject.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnOpenProject.Enabled = false;
			this.btnOpenProject.Image = (System.Drawing.Image)resources.GetObject("btnOpenProject.Image");
			this.btnOpenProject.ImageScaling = ToolStripItemImageScaling.None;
			this.btnOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOpenProject.Name = "btnOpenProject";
			this.btnOpenProject.Size = new System.Drawing.Size(28, 28);
			this.btnOpenProject.Text = "&Open XML";
			//
			//btnExport
			//
			this.btnExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnExport.Image = (System.Drawing.Image)resources.GetObject("btnExport.Image");
			this.btnExport.ImageScaling = ToolStripItemImageScaling.None;
			this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(28, 28);
			this.btnExport.Text = "&Save";
			//
			//btnPhoto
			//
			this.btnPhoto.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnPhoto.Image = (System.Drawing.Image)resources.GetObject("btnPhoto.Image");
			this.btnPhoto.ImageScaling = ToolStripItemImageScaling.None;
			this.btnPhoto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPhoto.Name = "btnPhoto";
			this.btnPhoto.Size = new System.Drawing.Size(28, 28);
			this.btnPhoto.Text = "&Photo";
			//
			//btnPrint
			//
			this.btnPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnPrint.Image = (System.Drawing.Image)resources.GetObject("btnPrint.Image");
			this.btnPrint.ImageScaling = ToolStripItemImageScaling.None;
			this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(28, 28);
			this.btnPrint.Text = "&Print";
			//
			//ToolStripSeparator1
			//
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 31);
			//
			//btnPlanOpen
			//
			this.btnPlanOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnPlanOpen.Image = (System.Drawing.Image)resources.GetObject("btnPlanOpen.Image");
			this.btnPlanOpen.ImageScaling = ToolStripItemImageScaling.None;
			this.btnPlanOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPlanOpen.Name = "btnPlanOpen";
			this.btnPlanOpen.Size = new System.Drawing.Size(28, 28);
			this.btnPlanOpen.Text = "&Open plan";
			//
			//btnPlanRemove
			//
			this.btnPlanRemove.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnPlanRemove.Image = (System.Drawing.Image)resources.GetObject("btnPlanRemove.Image");
			this.btnPlanRemove.ImageScaling = ToolStripItemImageScaling.None;
			this.btnPlanRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPlanRemove.Name = "btnPlanRemove";
			this.btnPlanRemove.Size = new System.Drawing.Size(28, 28);
			this.btnPlanRemove.Text = "&Remove Plan";
			//
			//ToolStripSeparator5
			//
			this.ToolStripSeparator5.Name = "ToolStripSeparator5";
			this.ToolStripSeparator5.Size = new System.Drawing.Size(6, 31);
			//
			//btnUndo
			//
			this.btnUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnUndo.Enabled = false;
			this.btnUndo.Image = (System.Drawing.Image)resources.GetObject("btnUndo.Image");
			this.btnUndo.ImageScaling = ToolStripItemImageScaling.None;
			this.btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Size = new System.Drawing.Size(28, 28);
			this.btnUndo.Text = "Undo transformation step";
			//
			//btnPlanRotate90
			//
			this.btnPlanRotate90.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnPlanRotate90.Image = (System.Drawing.Image)resources.GetObject("btnPlanRotate90.Image");
			this.btnPlanRotate90.ImageScaling = ToolStripItemImageScaling.None;
			this.btnPlanRotate90.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPlanRotate90.Name = "btnPlanRotate90";
			this.btnPlanRotate90.Size = new System.Drawing.Size(28, 28);
			this.btnPlanRotate90.Text = "Rotate Plan 90 deg.";
			//
			//btnPlanScaleXY
			//
			this.btnPlanScaleXY.CheckOnClick = true;
			this.btnPlanScaleXY.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnPlanScaleXY.Image = (System.Drawing.Image)resources.GetObject("btnPlanScaleXY.Image");
			this.btnPlanScaleXY.ImageScaling = ToolStripItemImageScaling.None;
			this.btnPlanScaleXY.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPlanScaleXY.Name = "btnPlanScaleXY";
			this.btnPlanScaleXY.Size = new System.Drawing.Size(28, 28);
			this.btnPlanScaleXY.Text = "&ScalePlan";
			this.btnPlanScaleXY.ToolTipText = "Scale plan";
			//
			//btnPlanMoveXY
			//
			this.btnPlanMoveXY.CheckOnClick = true;
			this.btnPlanMoveXY.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnPlanMoveXY.Image = (System.Drawing.Image)resources.GetObject("btnPlanMoveXY.Image");
			this.btnPlanMoveXY.ImageScaling = ToolStripItemImageScaling.None;
			this.btnPlanMoveXY.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPlanMoveXY.Name = "btnPlanMoveXY";
			this.btnPlanMoveXY.Size = new System.Drawing.Size(28, 28);
			this.btnPlanMoveXY.Text = "&Move Plan";
			//
			//btnRootMoveXY
			//
			this.btnRootMoveXY.CheckOnClick = true;
			this.btnRootMoveXY.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnRootMoveXY.Image = (System.Drawing.Image)resources.GetObject("btnRootMoveXY.Image");
			this.btnRootMoveXY.ImageScaling = ToolStripItemImageScaling.None;
			this.btnRootMoveXY.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRootMoveXY.Name = "btnRootMoveXY";
			this.btnRootMoveXY.Size = new System.Drawing.Size(28, 28);
			this.btnRootMoveXY.Text = "Move root pipe";
			//
			//btnMainRotateZ
			//
			this.btnMainRotateZ.CheckOnClick = true;
			this.btnMainRotateZ.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnMainRotateZ.Image = (System.Drawing.Image)resources.GetObject("btnMainRotateZ.Image");
			this.btnMainRotateZ.ImageScaling = ToolStripItemImageScaling.None;
			this.btnMainRotateZ.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMainRotateZ.Name = "btnMainRotateZ";
			this.btnMainRotateZ.Size = new System.Drawing.Size(28, 28);
			this.btnMainRotateZ.Text = "&Rotate root pipe";
			//
			//toolStripSeparator3
			//
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
			//
			//btnDrawCircle
			//
			this.btnDrawCircle.CheckOnClick = true;
			this.btnDrawCircle.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnDrawCircle.Image = (System.Drawing.Image)resources.GetObject("btnDrawCircle.Image");
			this.btnDrawCircle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDrawCircle.Name = "btnDrawCircle";
			this.btnDrawCircle.Size = new System.Drawing.Size(23, 28);
			this.btnDrawCircle.Text = "Draw circle";
			//
			//btnEnterLabel
			//
			this.btnEnterLabel.CheckOnClick = true;
			this.btnEnterLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnEnterLabel.Image = (System.Drawing.Image)resources.GetObject("btnEnterLabel.Image");
			this.btnEnterLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEnterLabel.Name = "btnEnterLabel";
			this.btnEnterLabel.Size = new System.Drawing.Size(23, 28);
			this.btnEnterLabel.Text = "Enter Label";
			//
			//btnPrefs
			//
			this.btnPrefs.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnPrefs.Image = (System.Drawing.Image)resources.GetObject("btnPrefs.Image");
			this.btnPrefs.ImageScaling = ToolStripItemImageScaling.None;
			this.btnPrefs.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrefs.Name = "btnPrefs";
			this.btnPrefs.Size = new System.Drawing.Size(28, 28);
			this.btnPrefs.Text = "Preferences";
			//
			//btnHelp
			//
			this.btnHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnHelp.Image = (System.Drawing.Image)resources.GetObject("btnHelp.Image");
			this.btnHelp.ImageScaling = ToolStripItemImageScaling.None;
			this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(28, 28);
			this.btnHelp.Text = "About";
			//
			//StatusStrip1
			//
			this.StatusStrip1.Items.AddRange(new ToolStripItem[] {this.Statusbar});
			this.StatusStrip1.Location = new System.Drawing.Point(0, 655);
			this.StatusStrip1.Name = "StatusStrip1";
			this.StatusStrip1.Size = new System.Drawing.Size(756, 22);
			this.StatusStrip1.TabIndex = 29;
			this.StatusStrip1.Text = "StatusStrip1";
			//
			//Statusbar
			//
			this.Statusbar.Name = "Statusbar";
			this.Statusbar.Size = new System.Drawing.Size(552, 17);
			this.Statusbar.Text = "Middle Mouse Button = Rotate, Ctrl + Middle = Pan, Shift + Middle = Zoom, Mouse Wheel = Zoom +/-";
			//
			//btnMoveDown
			//
			this.btnMoveDown.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnMoveDown.BackColor = System.Drawing.Color.White;
			this.btnMoveDown.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnMoveDown.BackgroundImage");
			this.btnMoveDown.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnMoveDown.FlatStyle = FlatStyle.Flat;
			this.btnMoveDown.Image = (System.Drawing.Image)resources.GetObject("btnMoveDown.Image");
			this.btnMoveDown.Location = new System.Drawing.Point(161, 608);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(40, 40);
			this.btnMoveDown.TabIndex = 31;
			this.btnMoveDown.TabStop = false;
			this.btnMoveDown.UseVisualStyleBackColor = false;
			//
			//btnMoveLeft
			//
			this.btnMoveLeft.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnMoveLeft.BackColor = System.Drawing.Color.White;
			this.btnMoveLeft.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnMoveLeft.BackgroundImage");
			this.btnMoveLeft.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnMoveLeft.FlatStyle = FlatStyle.Flat;
			this.btnMoveLeft.Image = (System.Drawing.Image)resources.GetObject("btnMoveLeft.Image");
			this.btnMoveLeft.Location = new System.Drawing.Point(115, 608);
			this.btnMoveLeft.Name = "btnMoveLeft";
			this.btnMoveLeft.Size = new System.Drawing.Size(40, 40);
			this.btnMoveLeft.TabIndex = 32;
			this.btnMoveLeft.TabStop = false;
			this.btnMoveLeft.UseVisualStyleBackColor = false;
			//
			//btnMoveRight
			//
			this.btnMoveRight.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnMoveRight.BackColor = System.Drawing.Color.White;
			this.btnMoveRight.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnMoveRight.BackgroundImage");
			this.btnMoveRight.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnMoveRight.FlatStyle = FlatStyle.Flat;
			this.btnMoveRight.Image = (System.Drawing.Image)resources.GetObject("btnMoveRight.Image");
			this.btnMoveRight.Location = new System.Drawing.Point(207, 608);
			this.btnMoveRight.Name = "btnMoveRight";
			this.btnMoveRight.Size = new System.Drawing.Size(40, 40);
			this.btnMoveRight.TabIndex = 33;
			this.btnMoveRight.TabStop = false;
			this.btnMoveRight.UseVisualStyleBackColor = false;
			//
			//btnMoveUp
			//
			this.btnMoveUp.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnMoveUp.BackColor = System.Drawing.Color.White;
			this.btnMoveUp.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnMoveUp.BackgroundImage");
			this.btnMoveUp.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnMoveUp.FlatStyle = FlatStyle.Flat;
			this.btnMoveUp.Image = (System.Drawing.Image)resources.GetObject("btnMoveUp.Image");
			this.btnMoveUp.Location = new System.Drawing.Point(161, 562);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(40, 40);
			this.btnMoveUp.TabIndex = 33;
			this.btnMoveUp.TabStop = false;
			this.btnMoveUp.UseVisualStyleBackColor = false;
			//
			//btnMoveForward
			//
			this.btnMoveForward.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnMoveForward.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnMoveForward.BackgroundImage");
			this.btnMoveForward.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnMoveForward.FlatStyle = FlatStyle.Flat;
			this.btnMoveForward.Image = (System.Drawing.Image)resources.GetObject("btnMoveForward.Image");
			this.btnMoveForward.Location = new System.Drawing.Point(7, 416);
			this.btnMoveForward.Name = "btnMoveForward";
			this.btnMoveForward.Size = new System.Drawing.Size(40, 40);
			this.btnMoveForward.TabIndex = 33;
			this.btnMoveForward.TabStop = false;
			this.btnMoveForward.UseVisualStyleBackColor = true;
			//
			//btnMoveBack
			//
			this.btnMoveBack.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnMoveBack.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnMoveBack.BackgroundImage");
			this.btnMoveBack.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnMoveBack.FlatStyle = FlatStyle.Flat;
			this.btnMoveBack.Image = (System.Drawing.Image)resources.GetObject("btnMoveBack.Image");
			this.btnMoveBack.Location = new System.Drawing.Point(7, 508);
			this.btnMoveBack.Name = "btnMoveBack";
			this.btnMoveBack.Size = new System.Drawing.Size(40, 40);
			this.btnMoveBack.TabIndex = 34;
			this.btnMoveBack.TabStop = false;
			this.btnMoveBack.UseVisualStyleBackColor = true;
			//
			//btnRotateLeft
			//
			this.btnRotateLeft.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnRotateLeft.BackColor = System.Drawing.Color.White;
			this.btnRotateLeft.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnRotateLeft.BackgroundImage");
			this.btnRotateLeft.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnRotateLeft.FlatStyle = FlatStyle.Flat;
			this.btnRotateLeft.Image = (System.Drawing.Image)resources.GetObject("btnRotateLeft.Image");
			this.btnRotateLeft.Location = new System.Drawing.Point(272, 608);
			this.btnRotateLeft.Name = "btnRotateLeft";
			this.btnRotateLeft.Size = new System.Drawing.Size(40, 40);
			this.btnRotateLeft.TabIndex = 36;
			this.btnRotateLeft.TabStop = false;
			this.btnRotateLeft.UseVisualStyleBackColor = false;
			//
			//btnRotateUp
			//
			this.btnRotateUp.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnRotateUp.BackColor = System.Drawing.Color.White;
			this.btnRotateUp.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnRotateUp.BackgroundImage");
			this.btnRotateUp.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnRotateUp.FlatStyle = FlatStyle.Flat;
			this.btnRotateUp.Image = (System.Drawing.Image)resources.GetObject("btnRotateUp.Image");
			this.btnRotateUp.Location = new System.Drawing.Point(318, 562);
			this.btnRotateUp.Name = "btnRotateUp";
			this.btnRotateUp.Size = new System.Drawing.Size(40, 40);
			this.btnRotateUp.TabIndex = 37;
			this.btnRotateUp.TabStop = false;
			this.btnRotateUp.UseVisualStyleBackColor = false;
			//
			//btnRotateDown
			//
			this.btnRotateDown.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnRotateDown.BackColor = System.Drawing.Color.White;
			this.btnRotateDown.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnRotateDown.BackgroundImage");
			this.btnRotateDown.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnRotateDown.FlatStyle = FlatStyle.Flat;
			this.btnRotateDown.Image = (System.Drawing.Image)resources.GetObject("btnRotateDown.Image");
			this.btnRotateDown.Location = new System.Drawing.Point(318, 608);
			this.btnRotateDown.Name = "btnRotateDown";
			this.btnRotateDown.Size = new System.Drawing.Size(40, 40);
			this.btnRotateDown.TabIndex = 35;
			this.btnRotateDown.TabStop = false;
			this.btnRotateDown.UseVisualStyleBackColor = false;
			//
			//btnRotateRight
			//
			this.btnRotateRight.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnRotateRight.BackColor = System.Drawing.Color.White;
			this.btnRotateRight.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnRotateRight.BackgroundImage");
			this.btnRotateRight.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnRotateRight.FlatStyle = FlatStyle.Flat;
			this.btnRotateRight.Image = (System.Drawing.Image)resources.GetObject("btnRotateRight.Image");
			this.btnRotateRight.Location = new System.Drawing.Point(364, 608);
			this.btnRotateRight.Name = "btnRotateRight";
			this.btnRotateRight.Size = new System.Drawing.Size(40, 40);
			this.btnRotateRight.TabIndex = 39;
			this.btnRotateRight.TabStop = false;
			this.btnRotateRight.UseVisualStyleBackColor = false;
			//
			//btnReset
			//
			this.btnReset.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnReset.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnReset.BackgroundImage");
			this.btnReset.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnReset.FlatStyle = FlatStyle.Flat;
			this.btnReset.Image = (System.Drawing.Image)resources.GetObject("btnReset.Image");
			this.btnReset.Location = new System.Drawing.Point(7, 462);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(40, 40);
			this.btnReset.TabIndex = 40;
			this.btnReset.TabStop = false;
			this.btnReset.UseVisualStyleBackColor = true;
			//
			//Trans
			//
			this.Trans.Controls.Add(this.strRescale);
			this.Trans.Controls.Add(this.strTest);
			this.Trans.Controls.Add(this.ttUndo);
			this.Trans.Controls.Add(this.ttPlanSlider);
			this.Trans.Controls.Add(this.ShowPlanSlider);
			this.Trans.Controls.Add(this.BitDepth);
			this.Trans.Controls.Add(this.LayerMHInfo);
			this.Trans.Controls.Add(this.ShowMHInfos);
			this.Trans.Controls.Add(this.LayerSectInfo);
			this.Trans.Controls.Add(this.LayerFlow);
			this.Trans.Controls.Add(this.VisibleLabels);
			this.Trans.Controls.Add(this.LayerPlan);
			this.Trans.Controls.Add(this.LayerCamera);
			this.Trans.Controls.Add(this.LayerMH);
			this.Trans.Controls.Add(this.LayerGroundLines);
			this.Trans.Controls.Add(this.LayerLines);
			this.Trans.Controls.Add(this.LayerPipes);
			this.Trans.Controls.Add(this.strMHwithMultipleExists);
			this.Trans.Controls.Add(this.ShowObsPics);
			this.Trans.Controls.Add(this.strDownScaleImg);
			this.Trans.Controls.Add(this.ttRotUp);
			this.Trans.Controls.Add(this.ttRotDown);
			this.Trans.Controls.Add(this.ttRotRight);
			this.Trans.Controls.Add(this.ttRotLeft);
			this.Trans.Controls.Add(this.ttRight);
			this.Trans.Controls.Add(this.ttLeft);
			this.Trans.Controls.Add(this.ttDown);
			this.Trans.Controls.Add(this.ttUp);
			this.Trans.Controls.Add(this.ttBackwards);
			this.Trans.Controls.Add(this.ttForward);
			this.Trans.Controls.Add(this.ttOptiZoom);
			this.Trans.Controls.Add(this.ttEnterSat);
			this.Trans.Controls.Add(this.ttDecDist);
			this.Trans.Controls.Add(this.ttIncDist);
			this.Trans.Controls.Add(this.ttViewOrthoSide);
			this.Trans.Controls.Add(this.ttViewOrthoFront);
			this.Trans.Controls.Add(this.ttViewOrthoTop);
			this.Trans.Controls.Add(this.ttViewPersp);
			this.Trans.Controls.Add(this.ShowSectDiameter);
			this.Trans.Controls.Add(this.ShowSectCounter);
			this.Trans.Controls.Add(this.MBScaleY);
			this.Trans.Controls.Add(this.MBScaleX);
			this.Trans.Controls.Add(this.MBScaleXY);
			this.Trans.Controls.Add(this.MBRemovePlan);
			this.Trans.Controls.Add(this.ShowSectNames);
			this.Trans.Controls.Add(this.ShowObsCodes);
			this.Trans.Controls.Add(this.ShowObsText);
			this.Trans.Controls.Add(this.InstallDXF);
			this.Trans.Controls.Add(this.VisibleLayer);
			this.Trans.Controls.Add(this.AlwaysOnTop);
			this.Trans.Controls.Add(this.ShowNavButtons);
			this.Trans.Controls.Add(this.ShowMoveButtons);
			this.Trans.Controls.Add(this.ShowViewButtons);
			this.Trans.Controls.Add(this.ShowStatusbar);
			this.Trans.Controls.Add(this.ShowToolbar);
			this.Trans.Controls.Add(this.HowToScaleY);
			this.Trans.Controls.Add(this.HowToScaleX);
			this.Trans.Controls.Add(this.HowToScale);
			this.Trans.Controls.Add(this.HowToControlEyeshot);
			this.Trans.Location = new System.Drawing.Point(62, 34);
			this.Trans.Name = "Trans";
			this.Trans.Size = new System.Drawing.Size(562, 509);
			this.Trans.TabIndex = 41;
			this.Trans.TabStop = false;
			this.Trans.Text = "Strings that are translated";
			this.Trans.Visible = false;
			//
			//strRescale
			//
			this.strRescale.AutoSize = true;
			this.strRescale.Location = new System.Drawing.Point(151, 176);
			this.strRescale.Name = "strRescale";
			this.strRescale.Size = new System.Drawing.Size(394, 13);
			this.strRescale.TabIndex = 58;
			this.strRescale.Text = "The plan is already scaled. This will be undone before you can do another scaling" + ".";
			//
			//strTest
			//
			this.strTest.AutoSize = true;
			this.strTest.Location = new System.Drawing.Point(397, 382);
			this.strTest.Name = "strTest";
			this.strTest.Size = new System.Drawing.Size(125, 13);
			this.strTest.TabIndex = 57;
			this.strTest.Text = "Undo transformation step";
			//
			//ttUndo
			//
			this.ttUndo.AutoSize = true;
			this.ttUndo.Location = new System.Drawing.Point(163, 348);
			this.ttUndo.Name = "ttUndo";
			this.ttUndo.Size = new System.Drawing.Size(125, 13);
			this.ttUndo.TabIndex = 56;
			this.ttUndo.Text = "Undo transformation step";
			//
			//ttPlanSlider
			//
			this.ttPlanSlider.AutoSize = true;
			this.ttPlanSlider.Location = new System.Drawing.Point(154, 491);
			this.ttPlanSlider.Name = "ttPlanSlider";
			this.ttPlanSlider.Size = new System.Drawing.Size(152, 13);
			this.ttPlanSlider.TabIndex = 55;
			this.ttPlanSlider.Text = "Changes the height of the plan";
			//
			//ShowPlanSlider
			//
			this.ShowPlanSlider.AutoSize = true;
			this.ShowPlanSlider.Location = new System.Drawing.Point(6, 176);
			this.ShowPlanSlider.Name = "ShowPlanSlider";
			this.ShowPlanSlider.Size = new System.Drawing.Size(87, 13);
			this.ShowPlanSlider.TabIndex = 54;
			this.ShowPlanSlider.Text = "Show Plan Slider";
			//
			//BitDepth
			//
			this.BitDepth.AutoSize = true;
			this.BitDepth.Location = new System.Drawing.Point(7, 81);
			this.BitDepth.Name = "BitDepth";
			this.BitDepth.Size = new System.Drawing.Size(515, 13);
			this.BitDepth.TabIndex = 53;
			this.BitDepth.Text = "Your current color depth is below 24 Bit. Please set the color depth in your scre" + "en settings to at least 24 bits.";
			//
			//LayerMHInfo
			//
			this.LayerMHInfo.AutoSize = true;
			this.LayerMHInfo.Location = new System.Drawing.Point(10, 320);
			this.LayerMHInfo.Name = "LayerMHInfo";
			this.LayerMHInfo.Size = new System.Drawing.Size(124, 13);
			this.LayerMHInfo.TabIndex = 52;
			this.LayerMHInfo.Text = "Manhole Info as 3D Text";
			//
			//ShowMHInfos
			//
			this.ShowMHInfos.AutoSize = true;
			this.ShowMHInfos.Location = new System.Drawing.Point(151, 281);
			this.ShowMHInfos.Name = "ShowMHInfos";
			this.ShowMHInfos.Size = new System.Drawing.Size(104, 13);
			this.ShowMHInfos.TabIndex = 51;
			this.ShowMHInfos.Text = "Show Manhole Infos";
			//
			//LayerSectInfo
			//
			this.LayerSectInfo.AutoSize = true;
			this.LayerSectInfo.Location = new System.Drawing.Point(10, 307);
			this.LayerSectInfo.Name = "LayerSectInfo";
			this.LayerSectInfo.Size = new System.Drawing.Size(119, 13);
			this.LayerSectInfo.TabIndex = 50;
			this.LayerSectInfo.Text = "Section Info as 3D Text";
			//
			//LayerFlow
			//
			this.LayerFlow.AutoSize = true;
			this.LayerFlow.Location = new System.Drawing.Point(10, 294);
			this.LayerFlow.Name = "LayerFlow";
			this.LayerFlow.Size = new System.Drawing.Size(64, 13);
			this.LayerFlow.TabIndex = 49;
			this.LayerFlow.Text = "Flow Arrows";
			//
			//VisibleLabels
			//
			this.VisibleLabels.AutoSize = true;
			this.VisibleLabels.Location = new System.Drawing.Point(151, 203);
			this.VisibleLabels.Name = "VisibleLabels";
			this.VisibleLabels.Size = new System.Drawing.Size(68, 13);
			this.VisibleLabels.TabIndex = 48;
			this.VisibleLabels.Text = "VisibleLabels";
			//
			//LayerPlan
			//
			this.LayerPlan.AutoSize = true;
			this.LayerPlan.Location = new System.Drawing.Point(10, 281);
			this.LayerPlan.Name = "LayerPlan";
			this.LayerPlan.Size = new System.Drawing.Size(28, 13);
			this.LayerPlan.TabIndex = 47;
			this.LayerPlan.Text = "Plan";
			//
			//LayerCamera
			//
			this.LayerCamera.AutoSize = true;
			this.LayerCamera.Location = new System.Drawing.Point(9, 268);
			this.LayerCamera.Name = "LayerCamera";
			this.LayerCamera.Size = new System.Drawing.Size(43, 13);
			this.LayerCamera.TabIndex = 46;
			this.LayerCamera.Text = "Camera";
			//
			//LayerMH
			//
			this.LayerMH.AutoSize = true;
			this.LayerMH.Location = new System.Drawing.Point(10, 255);
			this.LayerMH.Name = "LayerMH";
			this.LayerMH.Size = new System.Drawing.Size(53, 13);
			this.LayerMH.TabIndex = 45;
			this.LayerMH.Text = "Manholes";
			//
			//LayerGroundLines
			//
			this.LayerGroundLines.AutoSize = true;
			this.LayerGroundLines.Location = new System.Drawing.Point(9, 242);
			this.LayerGroundLines.Name = "LayerGroundLines";
			this.LayerGroundLines.Size = new System.Drawing.Size(70, 13);
			this.LayerGroundLines.TabIndex = 44;
			this.LayerGroundLines.Text = "Ground Lines";
			//
			//LayerLines
			//
			this.LayerLines.AutoSize = true;
			this.LayerLines.Location = new System.Drawing.Point(9, 229);
			this.LayerLines.Name = "LayerLines";
			this.LayerLines.Size = new System.Drawing.Size(56, 13);
			this.LayerLines.TabIndex = 43;
			this.LayerLines.Text = "Pipe Lines";
			//
			//LayerPipes
			//
			this.LayerPipes.AutoSize = true;
			this.LayerPipes.Location = new System.Drawing.Point(9, 216);
			this.LayerPipes.Name = "LayerPipes";
			this.LayerPipes.Size = new System.Drawing.Size(50, 13);
			this.LayerPipes.TabIndex = 42;
			this.LayerPipes.Text = "3D-Pipes";
			//
			//strMHwithMultipleExists
			//
			this.strMHwithMultipleExists.AutoSize = true;
			this.strMHwithMultipleExists.Location = new System.Drawing.Point(151, 163);
			this.strMHwithMultipleExists.Name = "strMHwithMultipleExists";
			this.strMHwithMultipleExists.Size = new System.Drawing.Size(242, 13);
			this.strMHwithMultipleExists.TabIndex = 41;
			this.strMHwithMultipleExists.Text = "An upstream manhole has multiple outgoing pipes:";
			//
			//ShowObsPics
			//
			this.ShowObsPics.AutoSize = true;
			this.ShowObsPics.Location = new System.Drawing.Point(151, 307);
			this.ShowObsPics.Name = "ShowObsPics";
			this.ShowObsPics.Size = new System.Drawing.Size(135, 13);
			this.ShowObsPics.TabIndex = 40;
			this.ShowObsPics.Text = "Show Observation Pictures";
			//
			//strDownScaleImg
			//
			this.strDownScaleImg.AutoSize = true;
			this.strDownScaleImg.Location = new System.Drawing.Point(151, 150);
			this.strDownScaleImg.Name = "strDownScaleImg";
			this.strDownScaleImg.Size = new System.Drawing.Size(293, 13);
			this.strDownScaleImg.TabIndex = 39;
			this.strDownScaleImg.Text = "Image is scaled to the max. allowed size of the graphic card: ";
			//
			//ttRotUp
			//
			this.ttRotUp.AutoSize = true;
			this.ttRotUp.Location = new System.Drawing.Point(75, 491);
			this.ttRotUp.Name = "ttRotUp";
			this.ttRotUp.Size = new System.Drawing.Size(54, 13);
			this.ttRotUp.TabIndex = 38;
			this.ttRotUp.Text = "Rotate up";
			//
			//ttRotDown
			//
			this.ttRotDown.AutoSize = true;
			this.ttRotDown.Location = new System.Drawing.Point(7, 491);
			this.ttRotDown.Name = "ttRotDown";
			this.ttRotDown.Size = new System.Drawing.Size(68, 13);
			this.ttRotDown.TabIndex = 37;
			this.ttRotDown.Text = "Rotate down";
			//
			//ttRotRight
			//
			this.ttRotRight.AutoSize = true;
			this.ttRotRight.Location = new System.Drawing.Point(66, 478);
			this.ttRotRight.Name = "ttRotRight";
			this.ttRotRight.Size = new System.Drawing.Size(62, 13);
			this.ttRotRight.TabIndex = 36;
			this.ttRotRight.Text = "Rotate right";
			//
			//ttRotLeft
			//
			this.ttRotLeft.AutoSize = true;
			this.ttRotLeft.Location = new System.Drawing.Point(7, 478);
			this.ttRotLeft.Name = "ttRotLeft";
			this.ttRotLeft.Size = new System.Drawing.Size(56, 13);
			this.ttRotLeft.TabIndex = 35;
			this.ttRotLeft.Text = "Rotate left";
			//
			//ttRight
			//
			this.ttRight.AutoSize = true;
			this.ttRight.Location = new System.Drawing.Point(66, 465);
			this.ttRight.Name = "ttRight";
			this.ttRight.Size = new System.Drawing.Size(32, 13);
			this.ttRight.TabIndex = 34;
			this.ttRight.Text = "Right";
			//
			//ttLeft
			//
			this.ttLeft.AutoSize = true;
			this.ttLeft.Location = new System.Drawing.Point(40, 465);
			this.ttLeft.Name = "ttLeft";
			this.ttLeft.Size = new System.Drawing.Size(25, 13);
			this.ttLeft.TabIndex = 33;
			this.ttLeft.Text = "Left";
			//
			//ttDown
			//
			this.ttDown.AutoSize = true;
			this.ttDown.Location = new System.Drawing.Point(6, 465);
			this.ttDown.Name = "ttDown";
			this.ttDown.Size = new System.Drawing.Size(35, 13);
			this.ttDown.TabIndex = 32;
			this.ttDown.Text = "Down";
			//
			//ttUp
			//
			this.ttUp.AutoSize = true;
			this.ttUp.Location = new System.Drawing.Point(154, 474);
			this.ttUp.Name = "ttUp";
			this.ttUp.Size = new System.Drawing.Size(21, 13);
			this.ttUp.TabIndex = 31;
			this.ttUp.Text = "Up";
			//
			//ttBackwards
			//
			this.ttBackwards.AutoSize = true;
			this.ttBackwards.Location = new System.Drawing.Point(53, 452);
			this.ttBackwards.Name = "ttBackwards";
			this.ttBackwards.Size = new System.Drawing.Size(60, 13);
			this.ttBackwards.TabIndex = 30;
			this.ttBackwards.Text = "Backwards";
			//
			//ttForward
			//
			this.ttForward.AutoSize = true;
			this.ttForward.Location = new System.Drawing.Point(6, 452);
			this.ttForward.Name = "ttForward";
			this.ttForward.Size = new System.Drawing.Size(45, 13);
			this.ttForward.TabIndex = 29;
			this.ttForward.Text = "Forward";
			//
			//ttOptiZoom
			//
			this.ttOptiZoom.AutoSize = true;
			this.ttOptiZoom.Location = new System.Drawing.Point(6, 439);
			this.ttOptiZoom.Name = "ttOptiZoom";
			this.ttOptiZoom.Size = new System.Drawing.Size(72, 13);
			this.ttOptiZoom.TabIndex = 28;
			this.ttOptiZoom.Text = "Optimal Zoom";
			//
			//ttEnterSat
			//
			this.ttEnterSat.AutoSize = true;
			this.ttEnterSat.Location = new System.Drawing.Point(6, 426);
			this.ttEnterSat.Name = "ttEnterSat";
			this.ttEnterSat.Size = new System.Drawing.Size(107, 13);
			this.ttEnterSat.TabIndex = 27;
			this.ttEnterSat.Text = "Enter satellite section";
			//
			//ttDecDist
			//
			this.ttDecDist.AutoSize = true;
			this.ttDecDist.Location = new System.Drawing.Point(6, 413);
			this.ttDecDist.Name = "ttDecDist";
			this.ttDecDist.Size = new System.Drawing.Size(168, 13);
			this.ttDecDist.TabIndex = 26;
			this.ttDecDist.Text = "Go one observation downstreams ";
			//
			//ttIncDist
			//
			this.ttIncDist.AutoSize = true;
			this.ttIncDist.Location = new System.Drawing.Point(6, 400);
			this.ttIncDist.Name = "ttIncDist";
			this.ttIncDist.Size = new System.Drawing.Size(154, 13);
			this.ttIncDist.TabIndex = 25;
			this.ttIncDist.Text = "Go one observation upstreams ";
			//
			//ttViewOrthoSide
			//
			this.ttViewOrthoSide.AutoSize = true;
			this.ttViewOrthoSide.Location = new System.Drawing.Point(6, 387);
			this.ttViewOrthoSide.Name = "ttViewOrthoSide";
			this.ttViewOrthoSide.Size = new System.Drawing.Size(118, 13);
			this.ttViewOrthoSide.TabIndex = 24;
			this.ttViewOrthoSide.Text = "Orthographic Side View";
			//
			//ttViewOrthoFront
			//
			this.ttViewOrthoFront.AutoSize = true;
			this.ttViewOrthoFront.Location = new System.Drawing.Point(6, 374);
			this.ttViewOrthoFront.Name = "ttViewOrthoFront";
			this.ttViewOrthoFront.Size = new System.Drawing.Size(121, 13);
			this.ttViewOrthoFront.TabIndex = 23;
			this.ttViewOrthoFront.Text = "Orthographic Front View";
			//
			//ttViewOrthoTop
			//
			this.ttViewOrthoTop.AutoSize = true;
			this.ttViewOrthoTop.Location = new System.Drawing.Point(6, 361);
			this.ttViewOrthoTop.Name = "ttViewOrthoTop";
			this.ttViewOrthoTop.Size = new System.Drawing.Size(116, 13);
			this.ttViewOrthoTop.TabIndex = 22;
			this.ttViewOrthoTop.Text = "Orthographic Top View";
			//
			//ttViewPersp
			//
			this.ttViewPersp.AutoSize = true;
			this.ttViewPersp.Location = new System.Drawing.Point(6, 348);
			this.ttViewPersp.Name = "ttViewPersp";
			this.ttViewPersp.Size = new System.Drawing.Size(132, 13);
			this.ttViewPersp.TabIndex = 21;
			this.ttViewPersp.Text = "Set Perspective Projection";
			//
			//ShowSectDiameter
			//
			this.ShowSectDiameter.AutoSize = true;
			this.ShowSectDiameter.Location = new System.Drawing.Point(151, 268);
			this.ShowSectDiameter.Name = "ShowSectDiameter";
			this.ShowSectDiameter.Size = new System.Drawing.Size(118, 13);
			this.ShowSectDiameter.TabIndex = 20;
			this.ShowSectDiameter.Text = "Show Section Diameter";
			//
			//ShowSectCounter
			//
			this.ShowSectCounter.AutoSize = true;
			this.ShowSectCounter.Location = new System.Drawing.Point(151, 242);
			this.ShowSectCounter.Name = "ShowSectCounter";
			this.ShowSectCounter.Size = new System.Drawing.Size(113, 13);
			this.ShowSectCounter.TabIndex = 19;
			this.ShowSectCounter.Text = "Show Section Counter";
			//
			//MBScaleY
			//
			this.MBScaleY.AutoSize = true;
			this.MBScaleY.Location = new System.Drawing.Point(151, 137);
			this.MBScaleY.Name = "MBScaleY";
			this.MBScaleY.Size = new System.Drawing.Size(169, 13);
			this.MBScaleY.TabIndex = 18;
			this.MBScaleY.Text = "Your are going to scale the plan ...";
			//
			//MBScaleX
			//
			this.MBScaleX.AutoSize = true;
			this.MBScaleX.Location = new System.Drawing.Point(151, 124);
			this.MBScaleX.Name = "MBScaleX";
			this.MBScaleX.Size = new System.Drawing.Size(169, 13);
			this.MBScaleX.TabIndex = 17;
			this.MBScaleX.Text = "Your are going to scale the plan ...";
			//
			//MBScaleXY
			//
			this.MBScaleXY.AutoSize = true;
			this.MBScaleXY.Location = new System.Drawing.Point(151, 111);
			this.MBScaleXY.Name = "MBScaleXY";
			this.MBScaleXY.Size = new System.Drawing.Size(169, 13);
			this.MBScaleXY.TabIndex = 16;
			this.MBScaleXY.Text = "Your are going to scale the plan ...";
			//
			//MBRemovePlan
			//
			this.MBRemovePlan.AutoSize = true;
			this.MBRemovePlan.Location = new System.Drawing.Point(151, 98);
			this.MBRemovePlan.Name = "MBRemovePlan";
			this.MBRemovePlan.Size = new System.Drawing.Size(164, 13);
			this.MBRemovePlan.TabIndex = 15;
			this.MBRemovePlan.Text = "Do you want to remove the plan?";
			//
			//ShowSectNames
			//
			this.ShowSectNames.AutoSize = true;
			this.ShowSectNames.Location = new System.Drawing.Point(151, 255);
			this.ShowSectNames.Name = "ShowSectNames";
			this.ShowSectNames.Size = new System.Drawing.Size(109, 13);
			this.ShowSectNames.TabIndex = 14;
			this.ShowSectNames.Text = "Show Section Names";
			//
			//ShowObsCodes
			//
			this.ShowObsCodes.AutoSize = true;
			this.ShowObsCodes.Location = new System.Drawing.Point(151, 229);
			this.ShowObsCodes.Name = "ShowObsCodes";
			this.ShowObsCodes.Size = new System.Drawing.Size(127, 13);
			this.ShowObsCodes.TabIndex = 13;
			this.ShowObsCodes.Text = "Show Observation Codes";
			//
			//ShowObsText
			//
			this.ShowObsText.AutoSize = true;
			this.ShowObsText.Location = new System.Drawing.Point(151, 216);
			this.ShowObsText.Name = "ShowObsText";
			this.ShowObsText.Size = new System.Drawing.Size(118, 13);
			this.ShowObsText.TabIndex = 12;
			this.ShowObsText.Text = "Show Observation Text";
			//
			//InstallDXF
			//
			this.InstallDXF.AutoSize = true;
			this.InstallDXF.Location = new System.Drawing.Point(7, 66);
			this.InstallDXF.Name = "InstallDXF";
			this.InstallDXF.Size = new System.Drawing.Size(485, 13);
			this.InstallDXF.TabIndex = 11;
			this.InstallDXF.Text = "For loading a DXF-file you have to install a component with administrator privile" + "ges. Do you want that?";
			//
			//VisibleLayer
			//
			this.VisibleLayer.AutoSize = true;
			this.VisibleLayer.Location = new System.Drawing.Point(9, 203);
			this.VisibleLayer.Name = "VisibleLayer";
			this.VisibleLayer.Size = new System.Drawing.Size(66, 13);
			this.VisibleLayer.TabIndex = 10;
			this.VisibleLayer.Text = "Visible Layer";
			//
			//AlwaysOnTop
			//
			this.AlwaysOnTop.AutoSize = true;
			this.AlwaysOnTop.Location = new System.Drawing.Point(6, 98);
			this.AlwaysOnTop.Name = "AlwaysOnTop";
			this.AlwaysOnTop.Size = new System.Drawing.Size(79, 13);
			this.AlwaysOnTop.TabIndex = 9;
			this.AlwaysOnTop.Text = "Always On Top";
			//
			//ShowNavButtons
			//
			this.ShowNavButtons.AutoSize = true;
			this.ShowNavButtons.Location = new System.Drawing.Point(6, 163);
			this.ShowNavButtons.Name = "ShowNavButtons";
			this.ShowNavButtons.Size = new System.Drawing.Size(127, 13);
			this.ShowNavButtons.TabIndex = 8;
			this.ShowNavButtons.Text = "Show Navigation Buttons";
			//
			//ShowMoveButtons
			//
			this.ShowMoveButtons.AutoSize = true;
			this.ShowMoveButtons.Location = new System.Drawing.Point(6, 150);
			this.ShowMoveButtons.Name = "ShowMoveButtons";
			this.ShowMoveButtons.Size = new System.Drawing.Size(103, 13);
			this.ShowMoveButtons.TabIndex = 7;
			this.ShowMoveButtons.Text = "Show Move Buttons";
			//
			//ShowViewButtons
			//
			this.ShowViewButtons.AutoSize = true;
			this.ShowViewButtons.Location = new System.Drawing.Point(6, 137);
			this.ShowViewButtons.Name = "ShowViewButtons";
			this.ShowViewButtons.Size = new System.Drawing.Size(99, 13);
			this.ShowViewButtons.TabIndex = 6;
			this.ShowViewButtons.Text = "Show View Buttons";
			//
			//ShowStatusbar
			//
			this.ShowStatusbar.AutoSize = true;
			this.ShowStatusbar.Location = new System.Drawing.Point(6, 124);
			this.ShowStatusbar.Name = "ShowStatusbar";
			this.ShowStatusbar.Size = new System.Drawing.Size(82, 13);
			this.ShowStatusbar.TabIndex = 5;
			this.ShowStatusbar.Text = "Show Statusbar";
			//
			//ShowToolbar
			//
			this.ShowToolbar.AutoSize = true;
			this.ShowToolbar.Location = new System.Drawing.Point(6, 111);
			this.ShowToolbar.Name = "ShowToolbar";
			this.ShowToolbar.Size = new System.Drawing.Size(73, 13);
			this.ShowToolbar.TabIndex = 4;
			this.ShowToolbar.Text = "Show Toolbar";
			//
			//HowToScaleY
			//
			this.HowToScaleY.AutoSize = true;
			this.HowToScaleY.Location = new System.Drawing.Point(7, 53);
			this.HowToScaleY.Name = "HowToScaleY";
			this.HowToScaleY.Size = new System.Drawing.Size(370, 13);
			this.HowToScaleY.TabIndex = 3;
			this.HowToScaleY.Text = "Click twice a known distance apart in y-direction and then enter that distance";
			//
			//HowToScaleX
			//
			this.HowToScaleX.AutoSize = true;
			this.HowToScaleX.Location = new System.Drawing.Point(7, 40);
			this.HowToScaleX.Name = "HowToScaleX";
			this.HowToScaleX.Size = new System.Drawing.Size(370, 13);
			this.HowToScaleX.TabIndex = 2;
			this.HowToScaleX.Text = "Click twice a known distance apart in x-direction and then enter that distance";
			//
			//HowToScale
			//
			this.HowToScale.AutoSize = true;
			this.HowToScale.Location = new System.Drawing.Point(7, 26);
			this.HowToScale.Name = "HowToScale";
			this.HowToScale.Size = new System.Drawing.Size(308, 13);
			this.HowToScale.TabIndex = 1;
			this.HowToScale.Text = "Click twice a known distance apart and then enter that distance";
			//
			//HowToControlEyeshot
			//
			this.HowToControlEyeshot.AutoSize = true;
			this.HowToControlEyeshot.Location = new System.Drawing.Point(7, 13);
			this.HowToControlEyeshot.Name = "HowToControlEyeshot";
			this.HowToControlEyeshot.Size = new System.Drawing.Size(483, 13);
			this.HowToControlEyeshot.TabIndex = 0;
			this.HowToControlEyeshot.Text = "Middle Mouse Button = Rotate, Ctrl + Middle = Pan, Shift + Middle = Zoom, Mouse " + "Wheel = Zoom +/-";
			//
			//TrackBarPanel
			//
			this.TrackBarPanel.BorderStyle = BorderStyle.FixedSingle;
			this.TrackBarPanel.Controls.Add(this.trackBarPlan);
			this.TrackBarPanel.Location = new System.Drawing.Point(7, 34);
			this.TrackBarPanel.Name = "TrackBarPanel";
			this.TrackBarPanel.Size = new System.Drawing.Size(40, 131);
			this.TrackBarPanel.TabIndex = 42;
			//
			//trackBarPlan
			//
			this.trackBarPlan.AutoSize = false;
			this.trackBarPlan.BackColor = System.Drawing.SystemColors.Control;
			this.trackBarPlan.Location = new System.Drawing.Point(-1, 0);
			this.trackBarPlan.Margin = new System.Windows.Forms.Padding(0);
			this.trackBarPlan.Maximum = 1000;
			this.trackBarPlan.Name = "trackBarPlan";
			this.trackBarPlan.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBarPlan.RightToLeft = RightToLeft.Yes;
			this.trackBarPlan.Size = new System.Drawing.Size(40, 129);
			this.trackBarPlan.TabIndex = 41;
			this.trackBarPlan.TickFrequency = 100;
			this.trackBarPlan.TickStyle = TickStyle.Both;
			//
			//frmMain
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoValidate = AutoValidate.EnablePreventFocusChange;
			this.ClientSize = new System.Drawing.Size(756, 677);
			this.Controls.Add(this.TrackBarPanel);
			this.Controls.Add(this.btnDecDist);
			this.Controls.Add(this.Trans);
			this.Controls.Add(this.btnViewPersp);
			this.Controls.Add(this.btnRotateLeft);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnViewOrthoFront);
			this.Controls.Add(this.btnMoveBack);
			this.Controls.Add(this.btnMoveDown);
			this.Controls.Add(this.btnMoveForward);
			this.Controls.Add(this.btnRotateUp);
			this.Controls.Add(this.btnRotateRight);
			this.Controls.Add(this.btnRotateDown);
			this.Controls.Add(this.btnMoveRight);
			this.Controls.Add(this.btnMoveLeft);
			this.Controls.Add(this.btnMoveUp);
			this.Controls.Add(this.btnViewOrthoTop);
			this.Controls.Add(this.btnViewOrthoSide);
			this.Controls.Add(this.btnSat);
			this.Controls.Add(this.btnIncDist);
			this.Controls.Add(this.StatusStrip1);
			this.Controls.Add(this.ToolStrip1);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MinimumSize = new System.Drawing.Size(512, 464);
			this.Name = "frmMain";
			this.Text = "AlnoLor";
			this.mnuContext.ResumeLayout(false);
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			this.StatusStrip1.ResumeLayout(false);
			this.StatusStrip1.PerformLayout();
			this.Trans.ResumeLayout(false);
			this.Trans.PerformLayout();
			this.TrackBarPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.trackBarPlan).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
