namespace TORLATIX.App.AlnoLor.VX
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;
        private MyViewportLayout viewportLayout;
        private System.Windows.Forms.Timer mqtimer;
        private System.Windows.Forms.CheckBox selectCheckBox;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem exportDXFMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem planMenu;
        private System.Windows.Forms.ToolStripMenuItem loadPlanMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem transformPlanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePlanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadBackgroundMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeBackgroundMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorPlan;
        private System.Windows.Forms.ToolStripMenuItem planEditApplyTransformMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planEditCancelTransformMenuItem;
        private System.Windows.Forms.Button modifyButton;
        private TORLATIX.App.AlnoLor.VX.Features.PathManipulation.ClockAndJoinAngleControl clockAndJoinAngle;
        private System.Windows.Forms.Button btnNextObs;
        private System.Windows.Forms.Button btnPrevObs;
        private System.Windows.Forms.Button btnEditObs;
        private System.Windows.Forms.Panel panelPrevObs;
        private System.Windows.Forms.Panel panelNextObs;
        private System.Windows.Forms.ToolStripMenuItem viewMenu;
        private System.Windows.Forms.ToolStripMenuItem showGridMenuItem;
        private System.Windows.Forms.ToolStripMenuItem darkBackgroundMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orthographicCameraMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showImportedNodesLayer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private TORLATIX.App.AlnoLor.VX.Features.Plan.PlanTransform dialogTransform;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStrip toolStripPathEdit;
        private System.Windows.Forms.ToolStripButton btnPathSmooth;
        private System.Windows.Forms.ToolStripButton btnPathInsert;
        private System.Windows.Forms.ToolStripButton btnPathDelete;
        private System.Windows.Forms.ToolStripSeparator pathEditSeparator1;
        private System.Windows.Forms.ToolStripButton btnPathAccept;
        private System.Windows.Forms.ToolStripButton btnPathCancel;
        private System.Windows.Forms.ToolStripButton btnPathMove;
        private TORLATIX.App.AlnoLor.VX.Features.PathManipulation.ValueControl valueControl;
        private System.Windows.Forms.ToolStripButton btnPathWeld;
        private System.Windows.Forms.ToolStripButton btnPathAddPoints;
        private System.Windows.Forms.ToolStripButton btnPathRotate;
        private System.Windows.Forms.ToolStripButton btnPathBend;
        private System.Windows.Forms.ToolStripButton btnPathUndo;
        private System.Windows.Forms.ToolStripSeparator pathEditSeparator2;
        private System.Windows.Forms.ToolStripButton btnPathMeasure;
        private System.Windows.Forms.ToolStripSeparator pathEditSeparator3;
        private System.Windows.Forms.ToolStripLabel lblPathMeasure;
        private System.Windows.Forms.ToolStripButton btnPathForwardBackward;
        private TORLATIX.App.AlnoLor.VX.Features.PathManipulation.ForwardBackwardControl forwardBackwardControl;
        private System.Windows.Forms.ToolStripMenuItem pictureMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pictureSizeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pictureSizeScreen;
        private System.Windows.Forms.ToolStripMenuItem pictureSizeScreenX2;
        private System.Windows.Forms.ToolStripMenuItem pictureSizeScreen512;
        private System.Windows.Forms.ToolStripMenuItem pictureSizeScreen1024;
        private System.Windows.Forms.ToolStripMenuItem printMenuItem1;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.ToolStripMenuItem printMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem gridStepMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem placeNode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem show2DProfileMenuItem;
        private devDept.Eyeshot.ToolBar toolBar;
        private TORLATIX.ValvaRia.MapAnd3DSharedUI.InclinationPlot _inclinationPlot;
        private System.Windows.Forms.ToolStripMenuItem visibleLayersMenuItem;
        private System.Windows.Forms.ToolStripComboBox renderModeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem translateLatToObs;
        private System.Windows.Forms.ToolStripMenuItem reloadProjectMenuItem;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            devDept.Eyeshot.DisplayModeSettingsRendered displayModeSettingsRendered1 = new devDept.Eyeshot.DisplayModeSettingsRendered(false, devDept.Eyeshot.edgeColorMethodType.SingleColor, System.Drawing.Color.Black, 1F, 2F, devDept.Eyeshot.silhouettesDrawingType.LastFrame, false, devDept.Graphics.shadowType.Realistic, null, false, false, 0.3F, devDept.Graphics.realisticShadowQualityType.High);
            devDept.Graphics.BackgroundSettings backgroundSettings1 = new devDept.Graphics.BackgroundSettings(devDept.Graphics.backgroundStyleType.LinearGradient, System.Drawing.Color.FromArgb(245, 245, 245), System.Drawing.Color.White, System.Drawing.Color.FromArgb(102, 163, 210), 0.75D, null, devDept.Graphics.colorThemeType.Auto, 0.3D);
            devDept.Eyeshot.Camera camera1 = new devDept.Eyeshot.Camera(new devDept.Geometry.Point3D(0D, 0D, 50D), 600D, new devDept.Geometry.Quaternion(0.08682408883346517D, 0.15038373318043533D, 0.492403876506104D, 0.8528685319524434D), devDept.Graphics.projectionType.Perspective, 50D, 1.9578312607722523D, false, 0.001D);
            devDept.Eyeshot.ZoomWindowToolBarButton zoomWindowToolBarButton1 = new devDept.Eyeshot.ZoomWindowToolBarButton("Zoom Window", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true, true);
            devDept.Eyeshot.ZoomToolBarButton zoomToolBarButton1 = new devDept.Eyeshot.ZoomToolBarButton("Zoom", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true, true);
            devDept.Eyeshot.PanToolBarButton panToolBarButton1 = new devDept.Eyeshot.PanToolBarButton("Pan", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true, true);
            devDept.Eyeshot.RotateToolBarButton rotateToolBarButton1 = new devDept.Eyeshot.RotateToolBarButton("Rotate", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true, true);
            devDept.Eyeshot.ZoomFitToolBarButton zoomFitToolBarButton1 = new devDept.Eyeshot.ZoomFitToolBarButton("Zoom Fit", devDept.Eyeshot.ToolBarButton.styleType.PushButton, true, true);
            devDept.Eyeshot.ToolBar toolBar1 = new devDept.Eyeshot.ToolBar(devDept.Eyeshot.ToolBar.positionType.HorizontalTopCenter, true, new devDept.Eyeshot.ToolBarButton[] {
                zoomWindowToolBarButton1,
                zoomToolBarButton1,
                panToolBarButton1,
                rotateToolBarButton1,
                zoomFitToolBarButton1});
            devDept.Eyeshot.Grid grid1 = new devDept.Eyeshot.Grid(new devDept.Geometry.Point2D(-180D, -180D), new devDept.Geometry.Point2D(180D, 180D), 10D, new devDept.Geometry.Plane(new devDept.Geometry.Point3D(0D, 0D, 0D), new devDept.Geometry.Vector3D(0D, 0D, 1D)), System.Drawing.Color.FromArgb(127, 128, 128, 128), System.Drawing.Color.FromArgb(127, 128, 128, 128), System.Drawing.Color.FromArgb(127, 128, 128, 128), false, true, false, false, 10, 100, 5, System.Drawing.Color.FromArgb(127, 90, 90, 90), System.Drawing.Color.Transparent, true, System.Drawing.Color.FromArgb(12, 0, 0, 255));
            devDept.Eyeshot.OriginSymbol originSymbol1 = new devDept.Eyeshot.OriginSymbol(10, devDept.Eyeshot.originSymbolStyleType.Ball, System.Drawing.Color.Black, System.Drawing.Color.Red, System.Drawing.Color.Green, System.Drawing.Color.Blue, "Origin", "X", "Y", "Z", true, null, false);
            devDept.Eyeshot.RotateSettings rotateSettings1 = new devDept.Eyeshot.RotateSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.None), 10D, true, 1D, devDept.Eyeshot.rotationType.Trackball, devDept.Eyeshot.rotationCenterType.CursorLocation, new devDept.Geometry.Point3D(0D, 0D, 0D), false);
            devDept.Eyeshot.ZoomSettings zoomSettings1 = new devDept.Eyeshot.ZoomSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.Shift), 25, true, devDept.Eyeshot.zoomStyleType.AtCursorLocation, false, 1D, System.Drawing.Color.DeepSkyBlue, devDept.Eyeshot.Camera.perspectiveFitType.Accurate, false, 10, true);
            devDept.Eyeshot.PanSettings panSettings1 = new devDept.Eyeshot.PanSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.Ctrl), 25, true);
            devDept.Eyeshot.NavigationSettings navigationSettings1 = new devDept.Eyeshot.NavigationSettings(devDept.Eyeshot.Camera.navigationType.Examine, new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Left, devDept.Eyeshot.modifierKeys.None), new devDept.Geometry.Point3D(-1000D, -1000D, -1000D), new devDept.Geometry.Point3D(1000D, 1000D, 1000D), 8D, 50D, 50D);
            devDept.Eyeshot.Viewport.SavedViewsManager savedViewsManager1 = new devDept.Eyeshot.Viewport.SavedViewsManager(8);
            devDept.Eyeshot.Viewport viewport1 = new devDept.Eyeshot.Viewport(new System.Drawing.Point(0, 0), new System.Drawing.Size(888, 650), backgroundSettings1, camera1, new devDept.Eyeshot.ToolBar[] {
                toolBar1}, devDept.Eyeshot.displayType.Rendered, true, false, false, false, new devDept.Eyeshot.Grid[] {
                grid1}, new devDept.Eyeshot.OriginSymbol[] {
                originSymbol1}, false, rotateSettings1, zoomSettings1, panSettings1, navigationSettings1, savedViewsManager1, devDept.Eyeshot.viewType.Trimetric);
            devDept.Eyeshot.CoordinateSystemIcon coordinateSystemIcon1 = new devDept.Eyeshot.CoordinateSystemIcon(System.Drawing.Color.Black, System.Drawing.Color.FromArgb(80, 80, 80), System.Drawing.Color.FromArgb(80, 80, 80), System.Drawing.Color.OrangeRed, "Origin", "X", "Y", "Z", true, devDept.Eyeshot.coordinateSystemPositionType.BottomLeft, 37, true);
            devDept.Eyeshot.ViewCubeIcon viewCubeIcon1 = new devDept.Eyeshot.ViewCubeIcon(devDept.Eyeshot.coordinateSystemPositionType.TopRight, true, System.Drawing.Color.FromArgb(255, 69, 0), true, "FRONT", "BACK", "LEFT", "RIGHT", "TOP", "BOTTOM", System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), 'S', 'N', 'W', 'E', true, System.Drawing.Color.White, System.Drawing.Color.Black, 120, true, true, null, null, null, null, null, null, true);
            this.mqtimer = new System.Windows.Forms.Timer(this.components);
            this.selectCheckBox = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDXFMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.printMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.loadPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.loadBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorPlan = new System.Windows.Forms.ToolStripSeparator();
            this.transformPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.planEditApplyTransformMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planEditCancelTransformMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.showGridMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showImportedNodesLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.darkBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orthographicCameraMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.visibleLayersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renderModeMenuItem = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.gridStepMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.show2DProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.placeNode = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureSizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureSizeScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureSizeScreenX2 = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureSizeScreen512 = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureSizeScreen1024 = new System.Windows.Forms.ToolStripMenuItem();
            this.printMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.translateLatToObs = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.modifyButton = new System.Windows.Forms.Button();
            this.btnEditObs = new System.Windows.Forms.Button();
            this.panelPrevObs = new System.Windows.Forms.Panel();
            this.panelNextObs = new System.Windows.Forms.Panel();
            this.btnPrevObs = new System.Windows.Forms.Button();
            this.btnNextObs = new System.Windows.Forms.Button();
            this.toolStripPathEdit = new System.Windows.Forms.ToolStrip();
            this.btnPathSmooth = new System.Windows.Forms.ToolStripButton();
            this.btnPathInsert = new System.Windows.Forms.ToolStripButton();
            this.btnPathDelete = new System.Windows.Forms.ToolStripButton();
            this.btnPathWeld = new System.Windows.Forms.ToolStripButton();
            this.btnPathMove = new System.Windows.Forms.ToolStripButton();
            this.btnPathAddPoints = new System.Windows.Forms.ToolStripButton();
            this.btnPathRotate = new System.Windows.Forms.ToolStripButton();
            this.btnPathBend = new System.Windows.Forms.ToolStripButton();
            this.btnPathForwardBackward = new System.Windows.Forms.ToolStripButton();
            this.pathEditSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPathUndo = new System.Windows.Forms.ToolStripButton();
            this.pathEditSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPathMeasure = new System.Windows.Forms.ToolStripButton();
            this.lblPathMeasure = new System.Windows.Forms.ToolStripLabel();
            this.pathEditSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPathAccept = new System.Windows.Forms.ToolStripButton();
            this.btnPathCancel = new System.Windows.Forms.ToolStripButton();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.forwardBackwardControl = new TORLATIX.App.AlnoLor.VX.Features.PathManipulation.ForwardBackwardControl();
            this.clockAndJoinAngle = new TORLATIX.App.AlnoLor.VX.Features.PathManipulation.ClockAndJoinAngleControl();
            this.valueControl = new TORLATIX.App.AlnoLor.VX.Features.PathManipulation.ValueControl();
            this.dialogTransform = new TORLATIX.App.AlnoLor.VX.Features.Plan.PlanTransform();
            this.viewportLayout = new MyViewportLayout();
            this._inclinationPlot = new TORLATIX.ValvaRia.MapAnd3DSharedUI.InclinationPlot();
            this.menuStrip1.SuspendLayout();
            this.toolStripPathEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewportLayout)).BeginInit();
            this.SuspendLayout();
            // 
            // selectCheckBox
            // 
            this.selectCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selectCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.selectCheckBox.AutoSize = true;
            this.selectCheckBox.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(200, 100, 0);
            this.selectCheckBox.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.selectCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectCheckBox.Location = new System.Drawing.Point(840, 617);
            this.selectCheckBox.Name = "selectCheckBox";
            this.selectCheckBox.Size = new System.Drawing.Size(38, 23);
            this.selectCheckBox.TabIndex = 1;
            this.selectCheckBox.Text = "Pick";
            this.selectCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.selectCheckBox.UseVisualStyleBackColor = false;
            this.selectCheckBox.CheckedChanged += new System.EventHandler(this.SelectCheckBox_CheckedChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.planMenu,
            this.viewMenu,
            this.pictureMenuItem,
            this.pictureSizeMenuItem,
            this.printMenuItem2});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(888, 28);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reloadProjectMenuItem,
            this.exportDXFMenuItem,
            this.toolStripSeparator3,
            this.printMenuItem1,
            this.toolStripSeparator10,
            this.settingsMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Size = new System.Drawing.Size(37, 24);
            this.fileMenu.Text = "File";
            // 
            // reloadProjectMenuItem
            // 
            this.reloadProjectMenuItem.Name = "reloadProjectMenuItem";
            this.reloadProjectMenuItem.Size = new System.Drawing.Size(184, 26);
            this.reloadProjectMenuItem.Text = "Reload Project";
            this.reloadProjectMenuItem.Click += new System.EventHandler(this.reloadProjectMenuItem_Click);
            // 
            // exportDXFMenuItem
            // 
            this.exportDXFMenuItem.Name = "exportDXFMenuItem";
            this.exportDXFMenuItem.Size = new System.Drawing.Size(184, 26);
            this.exportDXFMenuItem.Text = "Export DXF";
            this.exportDXFMenuItem.Click += new System.EventHandler(this.ExportDXFMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(181, 6);
            // 
            // printMenuItem1
            // 
            this.printMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("printMenuItem1.Image")));
            this.printMenuItem1.Name = "printMenuItem1";
            this.printMenuItem1.Size = new System.Drawing.Size(184, 26);
            this.printMenuItem1.Text = "Print";
            this.printMenuItem1.Click += new System.EventHandler(this.PrintMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(181, 6);
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.Size = new System.Drawing.Size(184, 26);
            this.settingsMenuItem.Text = "Settings ...";
            this.settingsMenuItem.Click += new System.EventHandler(this.SettingsMenuItem_Click);
            // 
            // planMenu
            // 
            this.planMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadPlanMenuItem,
            this.removePlanMenuItem,
            this.toolStripSeparator1,
            this.loadBackgroundMenuItem,
            this.removeBackgroundMenuItem,
            this.toolStripSeparatorPlan,
            this.transformPlanMenuItem,
            this.toolStripSeparator2,
            this.planEditApplyTransformMenuItem,
            this.planEditCancelTransformMenuItem});
            this.planMenu.Name = "planMenu";
            this.planMenu.Size = new System.Drawing.Size(42, 24);
            this.planMenu.Text = "Plan";
            // 
            // loadPlanMenuItem
            // 
            this.loadPlanMenuItem.Name = "loadPlanMenuItem";
            this.loadPlanMenuItem.Size = new System.Drawing.Size(203, 22);
            this.loadPlanMenuItem.Text = "Load Plan";
            this.loadPlanMenuItem.Click += new System.EventHandler(this.LoadPlanMenuItem_Click);
            // 
            // removePlanMenuItem
            // 
            this.removePlanMenuItem.Name = "removePlanMenuItem";
            this.removePlanMenuItem.Size = new System.Drawing.Size(203, 22);
            this.removePlanMenuItem.Text = "Remove Plan";
            this.removePlanMenuItem.Click += new System.EventHandler(this.RemovePlanMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(200, 6);
            // 
            // loadBackgroundMenuItem
            // 
            this.loadBackgroundMenuItem.Name = "loadBackgroundMenuItem";
            this.loadBackgroundMenuItem.Size = new System.Drawing.Size(203, 22);
            this.loadBackgroundMenuItem.Text = "Load Background";
            this.loadBackgroundMenuItem.Click += new System.EventHandler(this.LoadBackgroundMenuItem_Click);
            // 
            // removeBackgroundMenuItem
            // 
            this.removeBackgroundMenuItem.Name = "removeBackgroundMenuItem";
            this.removeBackgroundMenuItem.Size = new System.Drawing.Size(203, 22);
            this.removeBackgroundMenuItem.Text = "Remove Background";
            this.removeBackgroundMenuItem.Click += new System.EventHandler(this.RemoveBackgroundMenuItem_Click);
            // 
            // toolStripSeparatorPlan
            // 
            this.toolStripSeparatorPlan.Name = "toolStripSeparatorPlan";
            this.toolStripSeparatorPlan.Size = new System.Drawing.Size(200, 6);
            // 
            // transformPlanMenuItem
            // 
            this.transformPlanMenuItem.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.transform;
            this.transformPlanMenuItem.Name = "transformPlanMenuItem";
            this.transformPlanMenuItem.Size = new System.Drawing.Size(203, 22);
            this.transformPlanMenuItem.Text = "Transform Plan";
            this.transformPlanMenuItem.Click += new System.EventHandler(this.TransformPlanMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(200, 6);
            // 
            // planEditApplyTransformMenuItem
            // 
            this.planEditApplyTransformMenuItem.Name = "planEditApplyTransformMenuItem";
            this.planEditApplyTransformMenuItem.ShortcutKeyDisplayString = "Return";
            this.planEditApplyTransformMenuItem.Size = new System.Drawing.Size(203, 22);
            this.planEditApplyTransformMenuItem.Text = "Apply Transform";
            this.planEditApplyTransformMenuItem.Click += new System.EventHandler(this.PlanEditApplyTransformMenuItem_Click);
            // 
            // planEditCancelTransformMenuItem
            // 
            this.planEditCancelTransformMenuItem.Name = "planEditCancelTransformMenuItem";
            this.planEditCancelTransformMenuItem.ShortcutKeyDisplayString = "Esc";
            this.planEditCancelTransformMenuItem.Size = new System.Drawing.Size(203, 22);
            this.planEditCancelTransformMenuItem.Text = "Cancel Transform";
            this.planEditCancelTransformMenuItem.Click += new System.EventHandler(this.PlanEditCancelTransformMenuItem_Click);
            // 
            // viewMenu
            // 
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showGridMenuItem,
            this.darkBackgroundMenuItem,
            this.orthographicCameraMenuItem,
            this.showImportedNodesLayer,
            this.toolStripSeparator4,
            this.visibleLayersMenuItem,
            this.renderModeMenuItem,
            this.toolStripSeparator6,
            this.gridStepMenuItem,
            this.toolStripSeparator14,
            this.show2DProfileMenuItem,
            this.placeNode});
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.Size = new System.Drawing.Size(44, 24);
            this.viewMenu.Text = "View";
            // 
            // showImportedNodesLayer
            // 
            this.showImportedNodesLayer.CheckOnClick = true;
            this.showImportedNodesLayer.Name = "compareOriginalItem";
            this.showImportedNodesLayer.Size = new System.Drawing.Size(187, 22);
            this.showImportedNodesLayer.Text = "Show imported node";
            this.showImportedNodesLayer.Click += new System.EventHandler(this.compareOriginalItem_Click);
            // 
            // showGridMenuItem
            // 
            this.showGridMenuItem.Checked = true;
            this.showGridMenuItem.CheckOnClick = true;
            this.showGridMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showGridMenuItem.Name = "showGridMenuItem";
            this.showGridMenuItem.Size = new System.Drawing.Size(187, 22);
            this.showGridMenuItem.Text = "Show Grid";
            this.showGridMenuItem.Click += new System.EventHandler(this.ShowGridMenuItem_Click);
            // 
            // darkBackgroundMenuItem
            // 
            this.darkBackgroundMenuItem.CheckOnClick = true;
            this.darkBackgroundMenuItem.Name = "darkBackgroundMenuItem";
            this.darkBackgroundMenuItem.Size = new System.Drawing.Size(187, 22);
            this.darkBackgroundMenuItem.Text = "Dark Background";
            this.darkBackgroundMenuItem.Click += new System.EventHandler(this.DarkBackgroundMenuItem_Click);
            // 
            // orthographicCameraMenuItem
            // 
            this.orthographicCameraMenuItem.CheckOnClick = true;
            this.orthographicCameraMenuItem.Name = "orthographicCameraMenuItem";
            this.orthographicCameraMenuItem.Size = new System.Drawing.Size(187, 22);
            this.orthographicCameraMenuItem.Text = "Orthographic camera";
            this.orthographicCameraMenuItem.Click += new System.EventHandler(this.OrthographicCameraMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(184, 6);
            // 
            // visibleLayersMenuItem
            // 
            this.visibleLayersMenuItem.Name = "visibleLayersMenuItem";
            this.visibleLayersMenuItem.Size = new System.Drawing.Size(187, 22);
            this.visibleLayersMenuItem.Text = "Visible layers";
            this.visibleLayersMenuItem.Click += new System.EventHandler(this.VisibleLayersMenuItem_Click);
            // 
            // renderModeMenuItem
            // 
            this.renderModeMenuItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.renderModeMenuItem.Name = "renderModeMenuItem";
            this.renderModeMenuItem.Size = new System.Drawing.Size(121, 23);
            this.renderModeMenuItem.SelectedIndexChanged += new System.EventHandler(this.RenderModeMenuItem_SelectedIndexChanged);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(184, 6);
            // 
            // gridStepMenuItem
            // 
            this.gridStepMenuItem.Name = "gridStepMenuItem";
            this.gridStepMenuItem.Size = new System.Drawing.Size(187, 22);
            this.gridStepMenuItem.Text = "Grid Step ...";
            this.gridStepMenuItem.Click += new System.EventHandler(this.GridStepMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(184, 6);
            // 
            // show2DProfileMenuItem
            // 
            this.show2DProfileMenuItem.CheckOnClick = true;
            this.show2DProfileMenuItem.Name = "show2DProfileMenuItem";
            this.show2DProfileMenuItem.Size = new System.Drawing.Size(187, 22);
            this.show2DProfileMenuItem.Text = "Show 2D Profile";
            this.show2DProfileMenuItem.Click += new System.EventHandler(this.Show2DProfileMenuItem_Click);
            // 
            // placeNode
            // 
            this.placeNode.Name = "placeNode";
            this.placeNode.Size = new System.Drawing.Size(187, 22);
            this.placeNode.Text = "Place Node Scene";
            this.placeNode.Click += new System.EventHandler(this.PlaceNode);
            // 
            // pictureMenuItem
            // 
            this.pictureMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pictureMenuItem.Image")));
            this.pictureMenuItem.Name = "pictureMenuItem";
            this.pictureMenuItem.Size = new System.Drawing.Size(32, 24);
            this.pictureMenuItem.ToolTipText = "Create Project Picture";
            this.pictureMenuItem.Click += new System.EventHandler(this.PictureMenuItem_Click);
            // 
            // pictureSizeMenuItem
            // 
            this.pictureSizeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pictureSizeScreen,
            this.pictureSizeScreenX2,
            this.pictureSizeScreen512,
            this.pictureSizeScreen1024});
            this.pictureSizeMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pictureSizeMenuItem.Image")));
            this.pictureSizeMenuItem.Name = "pictureSizeMenuItem";
            this.pictureSizeMenuItem.Size = new System.Drawing.Size(32, 24);
            // 
            // pictureSizeScreen
            // 
            this.pictureSizeScreen.Checked = true;
            this.pictureSizeScreen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pictureSizeScreen.Name = "pictureSizeScreen";
            this.pictureSizeScreen.Size = new System.Drawing.Size(128, 22);
            this.pictureSizeScreen.Text = "Screen";
            this.pictureSizeScreen.Click += new System.EventHandler(this.PictureSize_Click);
            // 
            // pictureSizeScreenX2
            // 
            this.pictureSizeScreenX2.Name = "pictureSizeScreenX2";
            this.pictureSizeScreenX2.Size = new System.Drawing.Size(128, 22);
            this.pictureSizeScreenX2.Text = "Screen*2";
            this.pictureSizeScreenX2.Click += new System.EventHandler(this.PictureSize_Click);
            // 
            // pictureSizeScreen512
            // 
            this.pictureSizeScreen512.Name = "pictureSizeScreen512";
            this.pictureSizeScreen512.Size = new System.Drawing.Size(128, 22);
            this.pictureSizeScreen512.Text = "512x512";
            this.pictureSizeScreen512.Click += new System.EventHandler(this.PictureSize_Click);
            // 
            // pictureSizeScreen1024
            // 
            this.pictureSizeScreen1024.Name = "pictureSizeScreen1024";
            this.pictureSizeScreen1024.Size = new System.Drawing.Size(128, 22);
            this.pictureSizeScreen1024.Text = "1024x1024";
            this.pictureSizeScreen1024.Click += new System.EventHandler(this.PictureSize_Click);
            // 
            // printMenuItem2
            // 
            this.printMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("printMenuItem2.Image")));
            this.printMenuItem2.Name = "printMenuItem2";
            this.printMenuItem2.Size = new System.Drawing.Size(32, 24);
            this.printMenuItem2.Click += new System.EventHandler(this.PrintMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(165, 6);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(165, 6);
            // 
            // translateLatToObs
            // 
            this.translateLatToObs.Name = "translateLatToObs";
            this.translateLatToObs.Size = new System.Drawing.Size(204, 22);
            this.translateLatToObs.Text = "Move to connection";
            this.translateLatToObs.Click += new System.EventHandler(this.TranslateLateralToObservation);
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // modifyButton
            // 
            this.modifyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.modifyButton.Location = new System.Drawing.Point(673, 616);
            this.modifyButton.Name = "modifyButton";
            this.modifyButton.Size = new System.Drawing.Size(53, 23);
            this.modifyButton.TabIndex = 5;
            this.modifyButton.Text = "Modify";
            this.modifyButton.UseVisualStyleBackColor = true;
            this.modifyButton.Visible = false;
            this.modifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
            // 
            // btnEditObs
            // 
            this.btnEditObs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditObs.AutoSize = true;
            this.btnEditObs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditObs.Location = new System.Drawing.Point(482, 616);
            this.btnEditObs.Name = "btnEditObs";
            this.btnEditObs.Size = new System.Drawing.Size(57, 23);
            this.btnEditObs.TabIndex = 9;
            this.btnEditObs.Text = "Edit Obs";
            this.btnEditObs.UseVisualStyleBackColor = true;
            this.btnEditObs.Visible = false;
            // 
            // panelPrevObs
            // 
            this.panelPrevObs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPrevObs.BackColor = System.Drawing.Color.Transparent;
            this.panelPrevObs.Location = new System.Drawing.Point(545, 616);
            this.panelPrevObs.Name = "panelPrevObs";
            this.panelPrevObs.Size = new System.Drawing.Size(53, 23);
            this.panelPrevObs.TabIndex = 10;
            this.panelPrevObs.Visible = false;
            // 
            // panelNextObs
            // 
            this.panelNextObs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelNextObs.BackColor = System.Drawing.Color.Transparent;
            this.panelNextObs.Location = new System.Drawing.Point(604, 616);
            this.panelNextObs.Name = "panelNextObs";
            this.panelNextObs.Size = new System.Drawing.Size(53, 23);
            this.panelNextObs.TabIndex = 11;
            this.panelNextObs.Visible = false;
            // 
            // btnPrevObs
            // 
            this.btnPrevObs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevObs.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevObs.Image")));
            this.btnPrevObs.Location = new System.Drawing.Point(545, 616);
            this.btnPrevObs.Name = "btnPrevObs";
            this.btnPrevObs.Size = new System.Drawing.Size(53, 23);
            this.btnPrevObs.TabIndex = 8;
            this.btnPrevObs.Tag = "-1";
            this.btnPrevObs.UseVisualStyleBackColor = true;
            this.btnPrevObs.Visible = false;
            // 
            // btnNextObs
            // 
            this.btnNextObs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextObs.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextObs.Image = ((System.Drawing.Image)(resources.GetObject("btnNextObs.Image")));
            this.btnNextObs.Location = new System.Drawing.Point(604, 616);
            this.btnNextObs.Name = "btnNextObs";
            this.btnNextObs.Size = new System.Drawing.Size(53, 23);
            this.btnNextObs.TabIndex = 7;
            this.btnNextObs.Tag = "1";
            this.btnNextObs.UseVisualStyleBackColor = true;
            this.btnNextObs.Visible = false;
            // 
            // toolStripPathEdit
            // 
            this.toolStripPathEdit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStripPathEdit.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripPathEdit.Font = new System.Drawing.Font("Tahoma", 7F);
            this.toolStripPathEdit.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripPathEdit.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripPathEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPathSmooth,
            this.btnPathInsert,
            this.btnPathDelete,
            this.btnPathWeld,
            this.btnPathMove,
            this.btnPathAddPoints,
            this.btnPathRotate,
            this.btnPathBend,
            this.btnPathForwardBackward,
            this.pathEditSeparator1,
            this.btnPathUndo,
            this.pathEditSeparator2,
            this.btnPathMeasure,
            this.lblPathMeasure,
            this.pathEditSeparator3,
            this.btnPathAccept,
            this.btnPathCancel});
            this.toolStripPathEdit.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripPathEdit.Location = new System.Drawing.Point(9, 12);
            this.toolStripPathEdit.Name = "toolStripPathEdit";
            this.toolStripPathEdit.Size = new System.Drawing.Size(31, 439);
            this.toolStripPathEdit.TabIndex = 13;
            this.toolStripPathEdit.Text = "PathEdit";
            // 
            // btnPathSmooth
            // 
            this.btnPathSmooth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathSmooth.Image = ((System.Drawing.Image)(resources.GetObject("btnPathSmooth.Image")));
            this.btnPathSmooth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathSmooth.Name = "btnPathSmooth";
            this.btnPathSmooth.Size = new System.Drawing.Size(29, 28);
            this.btnPathSmooth.Text = "Smooth";
            // 
            // btnPathInsert
            // 
            this.btnPathInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathInsert.Image = ((System.Drawing.Image)(resources.GetObject("btnPathInsert.Image")));
            this.btnPathInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathInsert.Name = "btnPathInsert";
            this.btnPathInsert.Size = new System.Drawing.Size(29, 28);
            this.btnPathInsert.Text = "Insert";
            // 
            // btnPathDelete
            // 
            this.btnPathDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnPathDelete.Image")));
            this.btnPathDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathDelete.Name = "btnPathDelete";
            this.btnPathDelete.Size = new System.Drawing.Size(29, 28);
            this.btnPathDelete.Text = "Delete";
            // 
            // btnPathWeld
            // 
            this.btnPathWeld.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathWeld.Image = ((System.Drawing.Image)(resources.GetObject("btnPathWeld.Image")));
            this.btnPathWeld.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathWeld.Name = "btnPathWeld";
            this.btnPathWeld.Size = new System.Drawing.Size(29, 28);
            this.btnPathWeld.Text = "Weld";
            // 
            // btnPathMove
            // 
            this.btnPathMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathMove.Image = ((System.Drawing.Image)(resources.GetObject("btnPathMove.Image")));
            this.btnPathMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathMove.Name = "btnPathMove";
            this.btnPathMove.Size = new System.Drawing.Size(29, 28);
            this.btnPathMove.Text = "Move";
            // 
            // btnPathAddPoints
            // 
            this.btnPathAddPoints.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathAddPoints.Image = ((System.Drawing.Image)(resources.GetObject("btnPathAddPoints.Image")));
            this.btnPathAddPoints.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathAddPoints.Name = "btnPathAddPoints";
            this.btnPathAddPoints.Size = new System.Drawing.Size(29, 28);
            this.btnPathAddPoints.Text = "AddPoints";
            this.btnPathAddPoints.ToolTipText = "Add points";
            // 
            // btnPathRotate
            // 
            this.btnPathRotate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathRotate.Image = ((System.Drawing.Image)(resources.GetObject("btnPathRotate.Image")));
            this.btnPathRotate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathRotate.Name = "btnPathRotate";
            this.btnPathRotate.Size = new System.Drawing.Size(29, 28);
            this.btnPathRotate.Text = "Rotate";
            this.btnPathRotate.ToolTipText = "Rotate";
            // 
            // btnPathBend
            // 
            this.btnPathBend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathBend.Image = ((System.Drawing.Image)(resources.GetObject("btnPathBend.Image")));
            this.btnPathBend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathBend.Name = "btnPathBend";
            this.btnPathBend.Size = new System.Drawing.Size(29, 28);
            this.btnPathBend.Text = "Bend";
            // 
            // btnPathForwardBackward
            // 
            this.btnPathForwardBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathForwardBackward.Image = ((System.Drawing.Image)(resources.GetObject("btnPathForwardBackward.Image")));
            this.btnPathForwardBackward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathForwardBackward.Name = "btnPathForwardBackward";
            this.btnPathForwardBackward.Size = new System.Drawing.Size(29, 28);
            this.btnPathForwardBackward.Text = "Forward / Backward";
            // 
            // pathEditSeparator1
            // 
            this.pathEditSeparator1.Name = "pathEditSeparator1";
            this.pathEditSeparator1.Size = new System.Drawing.Size(29, 6);
            // 
            // btnPathUndo
            // 
            this.btnPathUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathUndo.Image = ((System.Drawing.Image)(resources.GetObject("btnPathUndo.Image")));
            this.btnPathUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathUndo.Name = "btnPathUndo";
            this.btnPathUndo.Size = new System.Drawing.Size(29, 28);
            this.btnPathUndo.Text = "Undo";
            // 
            // pathEditSeparator2
            // 
            this.pathEditSeparator2.Name = "pathEditSeparator2";
            this.pathEditSeparator2.Size = new System.Drawing.Size(29, 6);
            // 
            // btnPathMeasure
            // 
            this.btnPathMeasure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathMeasure.Image = ((System.Drawing.Image)(resources.GetObject("btnPathMeasure.Image")));
            this.btnPathMeasure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathMeasure.Name = "btnPathMeasure";
            this.btnPathMeasure.Size = new System.Drawing.Size(29, 28);
            this.btnPathMeasure.Text = "Measure";
            // 
            // lblPathMeasure
            // 
            this.lblPathMeasure.AutoSize = false;
            this.lblPathMeasure.Name = "lblPathMeasure";
            this.lblPathMeasure.Size = new System.Drawing.Size(30, 13);
            this.lblPathMeasure.ToolTipText = "Distance";
            // 
            // pathEditSeparator3
            // 
            this.pathEditSeparator3.Name = "pathEditSeparator3";
            this.pathEditSeparator3.Size = new System.Drawing.Size(29, 6);
            // 
            // btnPathAccept
            // 
            this.btnPathAccept.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathAccept.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnOK;
            this.btnPathAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathAccept.Name = "btnPathAccept";
            this.btnPathAccept.Size = new System.Drawing.Size(29, 28);
            this.btnPathAccept.Text = "Accept";
            this.btnPathAccept.ToolTipText = "Accept Path Edit";
            // 
            // btnPathCancel
            // 
            this.btnPathCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPathCancel.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnCancel;
            this.btnPathCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathCancel.Name = "btnPathCancel";
            this.btnPathCancel.Size = new System.Drawing.Size(29, 28);
            this.btnPathCancel.Text = "Cancel";
            this.btnPathCancel.ToolTipText = "Cancel Path Edit";
            // 
            // splitMain
            // 
            this.splitMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitMain.Location = new System.Drawing.Point(0, 31);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.forwardBackwardControl);
            this.splitMain.Panel1.Controls.Add(this.clockAndJoinAngle);
            this.splitMain.Panel1.Controls.Add(this.valueControl);
            this.splitMain.Panel1.Controls.Add(this.dialogTransform);
            this.splitMain.Panel1.Controls.Add(this.btnNextObs);
            this.splitMain.Panel1.Controls.Add(this.panelNextObs);
            this.splitMain.Panel1.Controls.Add(this.selectCheckBox);
            this.splitMain.Panel1.Controls.Add(this.modifyButton);
            this.splitMain.Panel1.Controls.Add(this.btnPrevObs);
            this.splitMain.Panel1.Controls.Add(this.btnEditObs);
            this.splitMain.Panel1.Controls.Add(this.panelPrevObs);
            this.splitMain.Panel1.Controls.Add(this.toolStripPathEdit);
            this.splitMain.Panel1.Controls.Add(this.viewportLayout);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this._inclinationPlot);
            this.splitMain.Size = new System.Drawing.Size(888, 866);
            this.splitMain.SplitterDistance = 650;
            this.splitMain.TabIndex = 16;
            // 
            // forwardBackwardControl
            // 
            this.forwardBackwardControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.forwardBackwardControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.forwardBackwardControl.Location = new System.Drawing.Point(262, 596);
            this.forwardBackwardControl.Name = "forwardBackwardControl";
            this.forwardBackwardControl.Size = new System.Drawing.Size(464, 44);
            this.forwardBackwardControl.TabIndex = 15;
            this.forwardBackwardControl.Tag = "y=637";
            this.forwardBackwardControl.Visible = false;
            // 
            // clockAndJoinAngle
            // 
            this.clockAndJoinAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clockAndJoinAngle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clockAndJoinAngle.ControlBottom = 0;
            this.clockAndJoinAngle.DropMax = 10D;
            this.clockAndJoinAngle.Location = new System.Drawing.Point(307, 553);
            this.clockAndJoinAngle.Name = "clockAndJoinAngle";
            this.clockAndJoinAngle.Size = new System.Drawing.Size(419, 87);
            this.clockAndJoinAngle.TabIndex = 6;
            this.clockAndJoinAngle.Tag = "y=594";
            this.clockAndJoinAngle.Visible = false;
            // 
            // valueControl
            // 
            this.valueControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.valueControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valueControl.Location = new System.Drawing.Point(262, 596);
            this.valueControl.Name = "valueControl";
            this.valueControl.Size = new System.Drawing.Size(464, 44);
            this.valueControl.TabIndex = 14;
            this.valueControl.Tag = "y=637";
            this.valueControl.Visible = false;
            // 
            // dialogTransform
            // 
            this.dialogTransform.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dialogTransform.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dialogTransform.Location = new System.Drawing.Point(286, 475);
            this.dialogTransform.Name = "dialogTransform";
            this.dialogTransform.RotScaleByMouseMode = TORLATIX.App.AlnoLor.VX.Features.Plan.RotScaleByMouseMode.Unknown;
            this.dialogTransform.Size = new System.Drawing.Size(440, 164);
            this.dialogTransform.TabIndex = 12;
            this.dialogTransform.Tag = "y=517";
            this.dialogTransform.Visible = false;
            // 
            // viewportLayout
            // 
            this.viewportLayout.AntiAliasing = true;
            this.viewportLayout.AskForAntiAliasing = true;
            this.viewportLayout.Cursor = System.Windows.Forms.Cursors.Default;
            this.viewportLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewportLayout.DrawPlanLine = false;
            this.viewportLayout.LayersEx = null;
            this.viewportLayout.Location = new System.Drawing.Point(0, 0);
            this.viewportLayout.Name = "viewportLayout";
            this.viewportLayout.PlanLineMode = PlanLineMode.Free;
            this.viewportLayout.Rendered = displayModeSettingsRendered1;
            this.viewportLayout.Size = new System.Drawing.Size(888, 650);
            this.viewportLayout.TabIndex = 0;
            this.viewportLayout.Text = "viewportLayout1";
            originSymbol1.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            coordinateSystemIcon1.LabelFont = new System.Drawing.Font("Tahoma", 8.25F);
            viewport1.CoordinateSystemIcon = coordinateSystemIcon1;
            viewport1.Legends = new devDept.Eyeshot.Legend[0];
            viewCubeIcon1.Font = null;
            viewCubeIcon1.InitialRotation = new devDept.Geometry.Quaternion(0D, 0D, 0D, 1D);
            viewport1.ViewCubeIcon = viewCubeIcon1;
            this.viewportLayout.Viewports.Add(viewport1);
            this.viewportLayout.SelectionChanged += new devDept.Eyeshot.Environment.SelectionChangedEventHandler(this.ViewportLayout1_SelectionChanged);
            // 
            // _inclinationPlot
            // 
            this._inclinationPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this._inclinationPlot.Location = new System.Drawing.Point(0, 0);
            this._inclinationPlot.Name = "_inclinationPlot";
            this._inclinationPlot.Size = new System.Drawing.Size(888, 212);
            this._inclinationPlot.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(888, 898);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.menuStrip1);
            this.Name = "MainForm";
            this.Text = "AlnoLor VX";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStripPathEdit.ResumeLayout(false);
            this.toolStripPathEdit.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel1.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewportLayout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
