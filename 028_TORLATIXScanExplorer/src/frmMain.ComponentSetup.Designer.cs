namespace TORLATIX.ScanExplorer
{
    partial class frmMain : frmBase
    {
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            this.FontDialog1 = new System.Windows.Forms.FontDialog();
            this.ContextMenu1 = new System.Windows.Forms.ContextMenu();
            this.txtDummyFocus = new System.Windows.Forms.TextBox();
            this.grpStr = new System.Windows.Forms.GroupBox();
            this.strIPFEgg = new System.Windows.Forms.Label();
            this.strRecoverSS = new System.Windows.Forms.Label();
            this.strAutoPicFormIsClosed = new System.Windows.Forms.Label();
            this.strDefaultLayout = new System.Windows.Forms.Label();
            this.strAnalObjectsExist = new System.Windows.Forms.Label();
            this.strFrameBottom = new System.Windows.Forms.Label();
            this.strFrameTop = new System.Windows.Forms.Label();
            this.strFrameFree = new System.Windows.Forms.Label();
            this.strTTPanel3 = new System.Windows.Forms.Label();
            this.strTTPanel2 = new System.Windows.Forms.Label();
            this.strTTPanel1 = new System.Windows.Forms.Label();
            this.strTTPanel0 = new System.Windows.Forms.Label();
            this.strCreateLoadTN = new System.Windows.Forms.Label();
            this.strSplittingSS = new System.Windows.Forms.Label();
            this.strScanAllreadyOpen = new System.Windows.Forms.Label();
            this.strDeleteOldDS1Images = new System.Windows.Forms.Label();
            this.strConvertOldDS = new System.Windows.Forms.Label();
            this.strEnterDistance = new System.Windows.Forms.Label();
            this.strCloseObservation = new System.Windows.Forms.Label();
            this.strDistDiff = new System.Windows.Forms.Label();
            this.strFileFilter = new System.Windows.Forms.Label();
            this.strPPNewSSAvailable = new System.Windows.Forms.Label();
            this.strStartPostProcess = new System.Windows.Forms.Label();
            this.strDeleteOldSSAndSA = new System.Windows.Forms.Label();
            this.strNoPrinter = new System.Windows.Forms.Label();
            this.strNotAllWindowsAreVisible = new System.Windows.Forms.Label();
            this.strOpenScanHeader = new System.Windows.Forms.Label();
            this.strNeedModScanAnalyzer = new System.Windows.Forms.Label();
            this.strMnuHideAll = new System.Windows.Forms.Label();
            this.strMnuEditProps = new System.Windows.Forms.Label();
            this.strMnuDelPoint = new System.Windows.Forms.Label();
            this.strMnuDelGraphic = new System.Windows.Forms.Label();
            this.strMnuFinishGraphic = new System.Windows.Forms.Label();
            this.strMnuKeepTopMost = new System.Windows.Forms.Label();
            this.strLayoutName = new System.Windows.Forms.Label();
            this.strMsgChangeLayout = new System.Windows.Forms.Label();
            this.strMsgDeleteLayout = new System.Windows.Forms.Label();
            this.strMsgDeleteAll = new System.Windows.Forms.Label();
            this.strMsgRescan = new System.Windows.Forms.Label();
            this.strMsgSave = new System.Windows.Forms.Label();
            this.strMsgDelete = new System.Windows.Forms.Label();
            this.strListLanguages = new System.Windows.Forms.Label();
            this.strListWindow = new System.Windows.Forms.Label();
            this.strClock = new System.Windows.Forms.Label();
            this.strCurrentPos = new System.Windows.Forms.Label();
            this.strStatus3 = new System.Windows.Forms.Label();
            this.strMouseAt = new System.Windows.Forms.Label();
            this.strStatus1 = new System.Windows.Forms.Label();
            this.dlgPrint = new System.Windows.Forms.PrintDialog();
            this.TimerThreadCheck = new System.Windows.Forms.Timer(this.components);
            this.ProgBar = new System.Windows.Forms.ProgressBar();
            this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
            this.UltraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._frmBaseUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmBaseUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmBaseUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmBaseUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmBaseAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.HSBarMM = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.VSBarMM = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.UltraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._frmBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.StatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.grpStr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UltraDockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HSBarMM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VSBarMM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusBar)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDummyFocus
            // 
            this.txtDummyFocus.Location = new System.Drawing.Point(648, 464);
            this.txtDummyFocus.Name = "txtDummyFocus";
            this.txtDummyFocus.Size = new System.Drawing.Size(88, 20);
            this.txtDummyFocus.TabIndex = 0;
            this.txtDummyFocus.TabStop = false;
            this.txtDummyFocus.Text = "txtDummyFocus";
            // 
            // grpStr
            // 
            this.grpStr.Controls.Add(this.strIPFEgg);
            this.grpStr.Controls.Add(this.strRecoverSS);
            this.grpStr.Controls.Add(this.strAutoPicFormIsClosed);
            this.grpStr.Controls.Add(this.strDefaultLayout);
            this.grpStr.Controls.Add(this.strAnalObjectsExist);
            this.grpStr.Controls.Add(this.strFrameBottom);
            this.grpStr.Controls.Add(this.strFrameTop);
            this.grpStr.Controls.Add(this.strFrameFree);
            this.grpStr.Controls.Add(this.strTTPanel3);
            this.grpStr.Controls.Add(this.strTTPanel2);
            this.grpStr.Controls.Add(this.strTTPanel1);
            this.grpStr.Controls.Add(this.strTTPanel0);
            this.grpStr.Controls.Add(this.strCreateLoadTN);
            this.grpStr.Controls.Add(this.strSplittingSS);
            this.grpStr.Controls.Add(this.strScanAllreadyOpen);
            this.grpStr.Controls.Add(this.strDeleteOldDS1Images);
            this.grpStr.Controls.Add(this.strConvertOldDS);
            this.grpStr.Controls.Add(this.strEnterDistance);
            this.grpStr.Controls.Add(this.strCloseObservation);
            this.grpStr.Controls.Add(this.strDistDiff);
            this.grpStr.Controls.Add(this.strFileFilter);
            this.grpStr.Controls.Add(this.strPPNewSSAvailable);
            this.grpStr.Controls.Add(this.strStartPostProcess);
            this.grpStr.Controls.Add(this.strDeleteOldSSAndSA);
            this.grpStr.Controls.Add(this.strNoPrinter);
            this.grpStr.Controls.Add(this.strNotAllWindowsAreVisible);
            this.grpStr.Controls.Add(this.strOpenScanHeader);
            this.grpStr.Controls.Add(this.strNeedModScanAnalyzer);
            this.grpStr.Controls.Add(this.strMnuHideAll);
            this.grpStr.Controls.Add(this.strMnuEditProps);
            this.grpStr.Controls.Add(this.strMnuDelPoint);
            this.grpStr.Controls.Add(this.strMnuDelGraphic);
            this.grpStr.Controls.Add(this.strMnuFinishGraphic);
            this.grpStr.Controls.Add(this.strMnuKeepTopMost);
            this.grpStr.Controls.Add(this.strLayoutName);
            this.grpStr.Controls.Add(this.strMsgChangeLayout);
            this.grpStr.Controls.Add(this.strMsgDeleteLayout);
            this.grpStr.Controls.Add(this.strMsgDeleteAll);
            this.grpStr.Controls.Add(this.strMsgRescan);
            this.grpStr.Controls.Add(this.strMsgSave);
            this.grpStr.Controls.Add(this.strMsgDelete);
            this.grpStr.Controls.Add(this.strListLanguages);
            this.grpStr.Controls.Add(this.strListWindow);
            this.grpStr.Controls.Add(this.strClock);
            this.grpStr.Controls.Add(this.strCurrentPos);
            this.grpStr.Controls.Add(this.strStatus3);
            this.grpStr.Controls.Add(this.strMouseAt);
            this.grpStr.Controls.Add(this.strStatus1);
            this.grpStr.Location = new System.Drawing.Point(12, 71);
            this.grpStr.Name = "grpStr";
            this.grpStr.Size = new System.Drawing.Size(616, 461);
            this.grpStr.TabIndex = 6;
            this.grpStr.TabStop = false;
            this.grpStr.Text = "Invisible labels for translation";
            this.grpStr.Visible = false;
            // 
            // strIPFEgg
            // 
            this.strIPFEgg.AccessibleName = "";
            this.strIPFEgg.BackColor = System.Drawing.Color.LightGray;
            this.strIPFEgg.Location = new System.Drawing.Point(8, 408);
            this.strIPFEgg.Name = "strIPFEgg";
            this.strIPFEgg.Size = new System.Drawing.Size(432, 16);
            this.strIPFEgg.TabIndex = 48;
            this.strIPFEgg.Text = resources.GetString("strIPFEgg.Text");
            // 
            // strRecoverSS
            // 
            this.strRecoverSS.BackColor = System.Drawing.Color.LightGray;
            this.strRecoverSS.Location = new System.Drawing.Point(10, 392);
            this.strRecoverSS.Name = "strRecoverSS";
            this.strRecoverSS.Size = new System.Drawing.Size(432, 16);
            this.strRecoverSS.TabIndex = 47;
            this.strRecoverSS.Text = "Do you want to revover the original sidescan files from before the postprocess?";
            // 
            // strAutoPicFormIsClosed
            // 
            this.strAutoPicFormIsClosed.BackColor = System.Drawing.Color.LightGray;
            this.strAutoPicFormIsClosed.Location = new System.Drawing.Point(8, 376);
            this.strAutoPicFormIsClosed.Name = "strAutoPicFormIsClosed";
            this.strAutoPicFormIsClosed.Size = new System.Drawing.Size(432, 16);
            this.strAutoPicFormIsClosed.TabIndex = 46;
            this.strAutoPicFormIsClosed.Text = "The window for the ValvaRia auto-picture is closed:";
            // 
            // strDefaultLayout
            // 
            this.strDefaultLayout.BackColor = System.Drawing.Color.LightGray;
            this.strDefaultLayout.Location = new System.Drawing.Point(8, 360);
            this.strDefaultLayout.Name = "strDefaultLayout";
            this.strDefaultLayout.Size = new System.Drawing.Size(432, 16);
            this.strDefaultLayout.TabIndex = 45;
            this.strDefaultLayout.Text = "You can not change the default layout. Please create a new layout first.";
            // 
            // strAnalObjectsExist
            // 
            this.strAnalObjectsExist.BackColor = System.Drawing.Color.LightGray;
            this.strAnalObjectsExist.Location = new System.Drawing.Point(8, 344);
            this.strAnalObjectsExist.Name = "strAnalObjectsExist";
            this.strAnalObjectsExist.Size = new System.Drawing.Size(432, 16);
            this.strAnalObjectsExist.TabIndex = 44;
            this.strAnalObjectsExist.Text = "There allready exist automaically detected joint and/or laterals. Do you want to" +
    " delete them first?";
            // 
            // strFrameBottom
            // 
            this.strFrameBottom.BackColor = System.Drawing.Color.DarkGray;
            this.strFrameBottom.Location = new System.Drawing.Point(448, 408);
            this.strFrameBottom.Name = "strFrameBottom";
            this.strFrameBottom.Size = new System.Drawing.Size(94, 16);
            this.strFrameBottom.TabIndex = 43;
            this.strFrameBottom.Text = "bottom";
            // 
            // strFrameTop
            // 
            this.strFrameTop.BackColor = System.Drawing.Color.DarkGray;
            this.strFrameTop.Location = new System.Drawing.Point(448, 392);
            this.strFrameTop.Name = "strFrameTop";
            this.strFrameTop.Size = new System.Drawing.Size(94, 16);
            this.strFrameTop.TabIndex = 42;
            this.strFrameTop.Text = "top";
            // 
            // strFrameFree
            // 
            this.strFrameFree.BackColor = System.Drawing.Color.DarkGray;
            this.strFrameFree.Location = new System.Drawing.Point(448, 376);
            this.strFrameFree.Name = "strFrameFree";
            this.strFrameFree.Size = new System.Drawing.Size(94, 16);
            this.strFrameFree.TabIndex = 41;
            this.strFrameFree.Text = "free";
            // 
            // strTTPanel3
            // 
            this.strTTPanel3.BackColor = System.Drawing.Color.LightGray;
            this.strTTPanel3.Location = new System.Drawing.Point(448, 336);
            this.strTTPanel3.Name = "strTTPanel3";
            this.strTTPanel3.Size = new System.Drawing.Size(160, 16);
            this.strTTPanel3.TabIndex = 40;
            this.strTTPanel3.Text = "Shows the inner pipe diameter";
            // 
            // strTTPanel2
            // 
            this.strTTPanel2.BackColor = System.Drawing.Color.LightGray;
            this.strTTPanel2.Location = new System.Drawing.Point(448, 320);
            this.strTTPanel2.Name = "strTTPanel2";
            this.strTTPanel2.Size = new System.Drawing.Size(160, 16);
            this.strTTPanel2.TabIndex = 39;
            this.strTTPanel2.Text = "Shows the current inclination";
            // 
            // strTTPanel1
            // 
            this.strTTPanel1.BackColor = System.Drawing.Color.LightGray;
            this.strTTPanel1.Location = new System.Drawing.Point(448, 304);
            this.strTTPanel1.Name = "strTTPanel1";
            this.strTTPanel1.Size = new System.Drawing.Size(160, 16);
            this.strTTPanel1.TabIndex = 38;
            this.strTTPanel1.Text = "Shows the current position";
            // 
            // strTTPanel0
            // 
            this.strTTPanel0.BackColor = System.Drawing.Color.LightGray;
            this.strTTPanel0.Location = new System.Drawing.Point(448, 288);
            this.strTTPanel0.Name = "strTTPanel0";
            this.strTTPanel0.Size = new System.Drawing.Size(160, 16);
            this.strTTPanel0.TabIndex = 37;
            this.strTTPanel0.Text = "Shows the current water flow direction";
            // 
            // strCreateLoadTN
            // 
            this.strCreateLoadTN.BackColor = System.Drawing.Color.LightGray;
            this.strCreateLoadTN.Location = new System.Drawing.Point(448, 272);
            this.strCreateLoadTN.Name = "strCreateLoadTN";
            this.strCreateLoadTN.Size = new System.Drawing.Size(160, 16);
            this.strCreateLoadTN.TabIndex = 36;
            this.strCreateLoadTN.Text = "Create and load thumbnail";
            // 
            // strSplittingSS
            // 
            this.strSplittingSS.BackColor = System.Drawing.Color.LightGray;
            this.strSplittingSS.Location = new System.Drawing.Point(448, 256);
            this.strSplittingSS.Name = "strSplittingSS";
            this.strSplittingSS.Size = new System.Drawing.Size(160, 16);
            this.strSplittingSS.TabIndex = 35;
            this.strSplittingSS.Text = "Splitting large Sidescan image";
            // 
            // strScanAllreadyOpen
            // 
            this.strScanAllreadyOpen.BackColor = System.Drawing.Color.LightGray;
            this.strScanAllreadyOpen.Location = new System.Drawing.Point(8, 328);
            this.strScanAllreadyOpen.Name = "strScanAllreadyOpen";
            this.strScanAllreadyOpen.Size = new System.Drawing.Size(432, 16);
            this.strScanAllreadyOpen.TabIndex = 34;
            this.strScanAllreadyOpen.Text = "This scan is allready open.";
            // 
            // strDeleteOldDS1Images
            // 
            this.strDeleteOldDS1Images.BackColor = System.Drawing.Color.LightGray;
            this.strDeleteOldDS1Images.Location = new System.Drawing.Point(8, 312);
            this.strDeleteOldDS1Images.Name = "strDeleteOldDS1Images";
            this.strDeleteOldDS1Images.Size = new System.Drawing.Size(432, 16);
            this.strDeleteOldDS1Images.TabIndex = 33;
            this.strDeleteOldDS1Images.Text = "Do you want to delete the old image data?";
            // 
            // strConvertOldDS
            // 
            this.strConvertOldDS.BackColor = System.Drawing.Color.LightGray;
            this.strConvertOldDS.Location = new System.Drawing.Point(8, 296);
            this.strConvertOldDS.Name = "strConvertOldDS";
            this.strConvertOldDS.Size = new System.Drawing.Size(432, 16);
            this.strConvertOldDS.TabIndex = 32;
            this.strConvertOldDS.Text = "This seems to be an old DigiSewer scan. Do you want to convert it?";
            // 
            // strEnterDistance
            // 
            this.strEnterDistance.BackColor = System.Drawing.Color.LightGray;
            this.strEnterDistance.Location = new System.Drawing.Point(448, 112);
            this.strEnterDistance.Name = "strEnterDistance";
            this.strEnterDistance.Size = new System.Drawing.Size(160, 16);
            this.strEnterDistance.TabIndex = 31;
            this.strEnterDistance.Text = "Please enter a distance:";
            // 
            // strCloseObservation
            // 
            this.strCloseObservation.BackColor = System.Drawing.Color.LightGray;
            this.strCloseObservation.Location = new System.Drawing.Point(8, 280);
            this.strCloseObservation.Name = "strCloseObservation";
            this.strCloseObservation.Size = new System.Drawing.Size(432, 16);
            this.strCloseObservation.TabIndex = 30;
            this.strCloseObservation.Text = "Please close first an open observation in ValvaRia befor continueing.";
            // 
            // strDistDiff
            // 
            this.strDistDiff.BackColor = System.Drawing.Color.LightGray;
            this.strDistDiff.Location = new System.Drawing.Point(8, 264);
            this.strDistDiff.Name = "strDistDiff";
            this.strDistDiff.Size = new System.Drawing.Size(432, 16);
            this.strDistDiff.TabIndex = 29;
            this.strDistDiff.Text = "The distance of a graphic is different from the distance passed from ValvaRia:";
            // 
            // strFileFilter
            // 
            this.strFileFilter.BackColor = System.Drawing.Color.LightGray;
            this.strFileFilter.Location = new System.Drawing.Point(8, 240);
            this.strFileFilter.Name = "strFileFilter";
            this.strFileFilter.Size = new System.Drawing.Size(432, 24);
            this.strFileFilter.TabIndex = 28;
            this.strFileFilter.Text = "HEADER_*.txt;*.ipf;*.R3D|HEADER_*.txt;*.ipf;*.R3D|All files (*.*)|*.*";
            // 
            // strPPNewSSAvailable
            // 
            this.strPPNewSSAvailable.BackColor = System.Drawing.Color.LightGray;
            this.strPPNewSSAvailable.Location = new System.Drawing.Point(8, 224);
            this.strPPNewSSAvailable.Name = "strPPNewSSAvailable";
            this.strPPNewSSAvailable.Size = new System.Drawing.Size(432, 16);
            this.strPPNewSSAvailable.TabIndex = 27;
            this.strPPNewSSAvailable.Text = "For using the new sidescans the ScanExplorer has to be closed and reopened.";
            // 
            // strStartPostProcess
            // 
            this.strStartPostProcess.BackColor = System.Drawing.Color.LightGray;
            this.strStartPostProcess.Location = new System.Drawing.Point(8, 208);
            this.strStartPostProcess.Name = "strStartPostProcess";
            this.strStartPostProcess.Size = new System.Drawing.Size(432, 16);
            this.strStartPostProcess.TabIndex = 26;
            this.strStartPostProcess.Text = "Do you want to start the Post Process to improve the final image quality?";
            // 
            // strDeleteOldSSAndSA
            // 
            this.strDeleteOldSSAndSA.BackColor = System.Drawing.Color.LightGray;
            this.strDeleteOldSSAndSA.Location = new System.Drawing.Point(8, 184);
            this.strDeleteOldSSAndSA.Name = "strDeleteOldSSAndSA";
            this.strDeleteOldSSAndSA.Size = new System.Drawing.Size(432, 24);
            this.strDeleteOldSSAndSA.TabIndex = 25;
            this.strDeleteOldSSAndSA.Text = "There exist old sidescans and sample stripes from the post process.\\n Do you want" +
    " to delete them?";
            // 
            // strNoPrinter
            // 
            this.strNoPrinter.BackColor = System.Drawing.Color.LightGray;
            this.strNoPrinter.Location = new System.Drawing.Point(8, 168);
            this.strNoPrinter.Name = "strNoPrinter";
            this.strNoPrinter.Size = new System.Drawing.Size(432, 16);
            this.strNoPrinter.TabIndex = 24;
            this.strNoPrinter.Text = "There is no printer installed on your system.";
            // 
            // strNotAllWindowsAreVisible
            // 
            this.strNotAllWindowsAreVisible.BackColor = System.Drawing.Color.LightGray;
            this.strNotAllWindowsAreVisible.Location = new System.Drawing.Point(8, 152);
            this.strNotAllWindowsAreVisible.Name = "strNotAllWindowsAreVisible";
            this.strNotAllWindowsAreVisible.Size = new System.Drawing.Size(432, 16);
            this.strNotAllWindowsAreVisible.TabIndex = 23;
            this.strNotAllWindowsAreVisible.Text = "Not all windows are visible. Default window layout is restored.";
            // 
            // strOpenScanHeader
            // 
            this.strOpenScanHeader.BackColor = System.Drawing.Color.LightGray;
            this.strOpenScanHeader.Location = new System.Drawing.Point(448, 240);
            this.strOpenScanHeader.Name = "strOpenScanHeader";
            this.strOpenScanHeader.Size = new System.Drawing.Size(160, 16);
            this.strOpenScanHeader.TabIndex = 22;
            this.strOpenScanHeader.Text = "Opening a scan header file";
            // 
            // strNeedModScanAnalyzer
            // 
            this.strNeedModScanAnalyzer.BackColor = System.Drawing.Color.LightGray;
            this.strNeedModScanAnalyzer.Location = new System.Drawing.Point(8, 136);
            this.strNeedModScanAnalyzer.Name = "strNeedModScanAnalyzer";
            this.strNeedModScanAnalyzer.Size = new System.Drawing.Size(432, 16);
            this.strNeedModScanAnalyzer.TabIndex = 21;
            this.strNeedModScanAnalyzer.Text = "Analyzing features are only available with the ValvaRia8 ScanExplorer licence modul" +
    "ele.";
            // 
            // strMnuHideAll
            // 
            this.strMnuHideAll.BackColor = System.Drawing.Color.LightGray;
            this.strMnuHideAll.Location = new System.Drawing.Point(448, 16);
            this.strMnuHideAll.Name = "strMnuHideAll";
            this.strMnuHideAll.Size = new System.Drawing.Size(160, 16);
            this.strMnuHideAll.TabIndex = 20;
            this.strMnuHideAll.Text = "Hide all graphics";
            // 
            // strMnuEditProps
            // 
            this.strMnuEditProps.BackColor = System.Drawing.Color.LightGray;
            this.strMnuEditProps.Location = new System.Drawing.Point(448, 96);
            this.strMnuEditProps.Name = "strMnuEditProps";
            this.strMnuEditProps.Size = new System.Drawing.Size(160, 16);
            this.strMnuEditProps.TabIndex = 19;
            this.strMnuEditProps.Text = "Edit Properties";
            // 
            // strMnuDelPoint
            // 
            this.strMnuDelPoint.BackColor = System.Drawing.Color.LightGray;
            this.strMnuDelPoint.Location = new System.Drawing.Point(448, 80);
            this.strMnuDelPoint.Name = "strMnuDelPoint";
            this.strMnuDelPoint.Size = new System.Drawing.Size(160, 16);
            this.strMnuDelPoint.TabIndex = 18;
            this.strMnuDelPoint.Text = "Delete Point";
            // 
            // strMnuDelGraphic
            // 
            this.strMnuDelGraphic.BackColor = System.Drawing.Color.LightGray;
            this.strMnuDelGraphic.Location = new System.Drawing.Point(448, 64);
            this.strMnuDelGraphic.Name = "strMnuDelGraphic";
            this.strMnuDelGraphic.Size = new System.Drawing.Size(160, 16);
            this.strMnuDelGraphic.TabIndex = 17;
            this.strMnuDelGraphic.Text = "Delete Graphic";
            // 
            // strMnuFinishGraphic
            // 
            this.strMnuFinishGraphic.BackColor = System.Drawing.Color.LightGray;
            this.strMnuFinishGraphic.Location = new System.Drawing.Point(448, 48);
            this.strMnuFinishGraphic.Name = "strMnuFinishGraphic";
            this.strMnuFinishGraphic.Size = new System.Drawing.Size(160, 16);
            this.strMnuFinishGraphic.TabIndex = 16;
            this.strMnuFinishGraphic.Text = "Finish Graphic";
            // 
            // strMnuKeepTopMost
            // 
            this.strMnuKeepTopMost.BackColor = System.Drawing.Color.LightGray;
            this.strMnuKeepTopMost.Location = new System.Drawing.Point(448, 32);
            this.strMnuKeepTopMost.Name = "strMnuKeepTopMost";
            this.strMnuKeepTopMost.Size = new System.Drawing.Size(160, 16);
            this.strMnuKeepTopMost.TabIndex = 15;
            this.strMnuKeepTopMost.Text = "Keep this window top most";
            // 
            // strLayoutName
            // 
            this.strLayoutName.BackColor = System.Drawing.Color.LightGray;
            this.strLayoutName.Location = new System.Drawing.Point(448, 224);
            this.strLayoutName.Name = "strLayoutName";
            this.strLayoutName.Size = new System.Drawing.Size(160, 16);
            this.strLayoutName.TabIndex = 14;
            this.strLayoutName.Text = "Enter a name for the layout:";
            // 
            // strMsgChangeLayout
            // 
            this.strMsgChangeLayout.BackColor = System.Drawing.Color.LightGray;
            this.strMsgChangeLayout.Location = new System.Drawing.Point(8, 120);
            this.strMsgChangeLayout.Name = "strMsgChangeLayout";
            this.strMsgChangeLayout.Size = new System.Drawing.Size(432, 16);
            this.strMsgChangeLayout.TabIndex = 13;
            this.strMsgChangeLayout.Text = "Do you want to change the current layout ? (";
            // 
            // strMsgDeleteLayout
            // 
            this.strMsgDeleteLayout.BackColor = System.Drawing.Color.LightGray;
            this.strMsgDeleteLayout.Location = new System.Drawing.Point(8, 104);
            this.strMsgDeleteLayout.Name = "strMsgDeleteLayout";
            this.strMsgDeleteLayout.Size = new System.Drawing.Size(432, 16);
            this.strMsgDeleteLayout.TabIndex = 12;
            this.strMsgDeleteLayout.Text = "Do you realy want to delete the layout?";
            // 
            // strMsgDeleteAll
            // 
            this.strMsgDeleteAll.BackColor = System.Drawing.Color.LightGray;
            this.strMsgDeleteAll.Location = new System.Drawing.Point(8, 88);
            this.strMsgDeleteAll.Name = "strMsgDeleteAll";
            this.strMsgDeleteAll.Size = new System.Drawing.Size(432, 16);
            this.strMsgDeleteAll.TabIndex = 11;
            this.strMsgDeleteAll.Text = "Are you sure that you want to delete ALL graphics?";
            // 
            // strMsgRescan
            // 
            this.strMsgRescan.BackColor = System.Drawing.Color.LightGray;
            this.strMsgRescan.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.strMsgRescan.Location = new System.Drawing.Point(8, 72);
            this.strMsgRescan.Name = "strMsgRescan";
            this.strMsgRescan.Size = new System.Drawing.Size(432, 16);
            this.strMsgRescan.TabIndex = 10;
            this.strMsgRescan.Text = "Creating a new inspection will delete the observations.";
            // 
            // strMsgSave
            // 
            this.strMsgSave.BackColor = System.Drawing.Color.LightGray;
            this.strMsgSave.Location = new System.Drawing.Point(8, 56);
            this.strMsgSave.Name = "strMsgSave";
            this.strMsgSave.Size = new System.Drawing.Size(432, 16);
            this.strMsgSave.TabIndex = 9;
            this.strMsgSave.Text = "Do you want save the changes before closing?";
            // 
            // strMsgDelete
            // 
            this.strMsgDelete.BackColor = System.Drawing.Color.LightGray;
            this.strMsgDelete.Location = new System.Drawing.Point(8, 40);
            this.strMsgDelete.Name = "strMsgDelete";
            this.strMsgDelete.Size = new System.Drawing.Size(432, 16);
            this.strMsgDelete.TabIndex = 8;
            this.strMsgDelete.Text = "Do you want to delete the associated observation in ValvaRia as well?";
            // 
            // strListLanguages
            // 
            this.strListLanguages.BackColor = System.Drawing.Color.LightGray;
            this.strListLanguages.Location = new System.Drawing.Point(448, 176);
            this.strListLanguages.Name = "strListLanguages";
            this.strListLanguages.Size = new System.Drawing.Size(160, 16);
            this.strListLanguages.TabIndex = 7;
            this.strListLanguages.Text = "Select a language:";
            // 
            // strListWindow
            // 
            this.strListWindow.BackColor = System.Drawing.Color.LightGray;
            this.strListWindow.Location = new System.Drawing.Point(448, 160);
            this.strListWindow.Name = "strListWindow";
            this.strListWindow.Size = new System.Drawing.Size(160, 16);
            this.strListWindow.TabIndex = 6;
            this.strListWindow.Text = "Select a Window Layout:";
            // 
            // strClock
            // 
            this.strClock.BackColor = System.Drawing.Color.LightGray;
            this.strClock.Location = new System.Drawing.Point(448, 128);
            this.strClock.Name = "strClock";
            this.strClock.Size = new System.Drawing.Size(160, 16);
            this.strClock.TabIndex = 5;
            this.strClock.Text = "o\'clock";
            // 
            // strCurrentPos
            // 
            this.strCurrentPos.BackColor = System.Drawing.Color.LightGray;
            this.strCurrentPos.Location = new System.Drawing.Point(448, 192);
            this.strCurrentPos.Name = "strCurrentPos";
            this.strCurrentPos.Size = new System.Drawing.Size(160, 16);
            this.strCurrentPos.TabIndex = 4;
            this.strCurrentPos.Text = "Current position: ";
            // 
            // strStatus3
            // 
            this.strStatus3.BackColor = System.Drawing.Color.LightGray;
            this.strStatus3.Location = new System.Drawing.Point(8, 16);
            this.strStatus3.Name = "strStatus3";
            this.strStatus3.Size = new System.Drawing.Size(432, 24);
            this.strStatus3.TabIndex = 3;
            this.strStatus3.Text = "Use CTRL + Mouse Wheel to change the zoom factor. At 100% one screen pixel is one" +
    " image pixel.";
            // 
            // strMouseAt
            // 
            this.strMouseAt.BackColor = System.Drawing.Color.LightGray;
            this.strMouseAt.Location = new System.Drawing.Point(448, 208);
            this.strMouseAt.Name = "strMouseAt";
            this.strMouseAt.Size = new System.Drawing.Size(160, 16);
            this.strMouseAt.TabIndex = 2;
            this.strMouseAt.Text = "Mouse at:";
            // 
            // strStatus1
            // 
            this.strStatus1.BackColor = System.Drawing.Color.LightGray;
            this.strStatus1.Location = new System.Drawing.Point(448, 144);
            this.strStatus1.Name = "strStatus1";
            this.strStatus1.Size = new System.Drawing.Size(160, 16);
            this.strStatus1.TabIndex = 0;
            this.strStatus1.Text = "Loading Files ...";
            // 
            // TimerThreadCheck
            // 
            this.TimerThreadCheck.Interval = 500;
            // 
            // ProgBar
            // 
            this.ProgBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgBar.Location = new System.Drawing.Point(564, 697);
            this.ProgBar.Name = "ProgBar";
            this.ProgBar.Size = new System.Drawing.Size(199, 10);
            this.ProgBar.TabIndex = 10;
            this.ProgBar.Visible = false;
            // 
            // ImageList1
            // 
            this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList1.Images.SetKeyName(0, "SelectLeft.bmp");
            this.ImageList1.Images.SetKeyName(1, "SelectRight.bmp");
            this.ImageList1.Images.SetKeyName(2, "SelectUp.bmp");
            this.ImageList1.Images.SetKeyName(3, "SelectDown.bmp");
            // 
            // UltraDockManager1
            // 
            this.UltraDockManager1.AllowDrop = false;
            this.UltraDockManager1.AnimationSpeed = Infragistics.Win.UltraWinDock.AnimationSpeed.Medium;
            this.UltraDockManager1.CompressUnpinnedTabs = false;
            this.UltraDockManager1.DefaultPaneSettings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
            this.UltraDockManager1.DefaultPaneSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.True;
            this.UltraDockManager1.DefaultPaneSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            this.UltraDockManager1.DefaultPaneSettings.AllowMaximize = Infragistics.Win.DefaultableBoolean.True;
            this.UltraDockManager1.DefaultPaneSettings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            this.UltraDockManager1.DefaultPaneSettings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            this.UltraDockManager1.DefaultPaneSettings.AllowResize = Infragistics.Win.DefaultableBoolean.True;
            this.UltraDockManager1.DefaultPaneSettings.BorderStyleCaption = ((Infragistics.Win.UIElementBorderStyle)(((Infragistics.Win.UIElementBorderStyle.Dotted | Infragistics.Win.UIElementBorderStyle.Dotted) 
            | ((Infragistics.Win.UIElementBorderStyle)(((Infragistics.Win.UIElementBorderStyle.Default | Infragistics.Win.UIElementBorderStyle.RaisedSoftCompact) 
            | Infragistics.Win.UIElementBorderStyle.RaisedSoft))))));
            this.UltraDockManager1.DefaultPaneSettings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.MaximizeRestoreToggle;
            this.UltraDockManager1.DefaultPaneSettings.GrabHandleStyle = Infragistics.Win.UltraWinDock.CaptionGrabHandleStyle.ResizingGrip;
            this.UltraDockManager1.DefaultPaneSettings.PaddingBottom = 1;
            this.UltraDockManager1.DefaultPaneSettings.PaddingLeft = 1;
            this.UltraDockManager1.DefaultPaneSettings.PaddingRight = 1;
            this.UltraDockManager1.DefaultPaneSettings.PaddingTop = 1;
            this.UltraDockManager1.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio;
            this.UltraDockManager1.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.VisualStudio;
            this.UltraDockManager1.HostControl = this;
            this.UltraDockManager1.SettingsKey = "frmMain.UltraDockManager1";
            this.UltraDockManager1.ShowDisabledButtons = false;
            this.UltraDockManager1.ShowMenuButton = Infragistics.Win.DefaultableBoolean.False;
            this.UltraDockManager1.ShowPinButton = false;
            this.UltraDockManager1.ShowUnpinnedTabAreas = Infragistics.Win.DefaultableBoolean.False;
            this.UltraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VS2005Pro;
            // 
            // _frmBaseUnpinnedTabAreaLeft
            // 
            this._frmBaseUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._frmBaseUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._frmBaseUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._frmBaseUnpinnedTabAreaLeft.Name = "_frmBaseUnpinnedTabAreaLeft";
            this._frmBaseUnpinnedTabAreaLeft.Owner = this.UltraDockManager1;
            this._frmBaseUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 689);
            this._frmBaseUnpinnedTabAreaLeft.TabIndex = 11;
            // 
            // _frmBaseUnpinnedTabAreaRight
            // 
            this._frmBaseUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._frmBaseUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._frmBaseUnpinnedTabAreaRight.Location = new System.Drawing.Point(784, 0);
            this._frmBaseUnpinnedTabAreaRight.Name = "_frmBaseUnpinnedTabAreaRight";
            this._frmBaseUnpinnedTabAreaRight.Owner = this.UltraDockManager1;
            this._frmBaseUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 689);
            this._frmBaseUnpinnedTabAreaRight.TabIndex = 12;
            // 
            // _frmBaseUnpinnedTabAreaTop
            // 
            this._frmBaseUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._frmBaseUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._frmBaseUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._frmBaseUnpinnedTabAreaTop.Name = "_frmBaseUnpinnedTabAreaTop";
            this._frmBaseUnpinnedTabAreaTop.Owner = this.UltraDockManager1;
            this._frmBaseUnpinnedTabAreaTop.Size = new System.Drawing.Size(784, 0);
            this._frmBaseUnpinnedTabAreaTop.TabIndex = 13;
            // 
            // _frmBaseUnpinnedTabAreaBottom
            // 
            this._frmBaseUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._frmBaseUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._frmBaseUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 689);
            this._frmBaseUnpinnedTabAreaBottom.Name = "_frmBaseUnpinnedTabAreaBottom";
            this._frmBaseUnpinnedTabAreaBottom.Owner = this.UltraDockManager1;
            this._frmBaseUnpinnedTabAreaBottom.Size = new System.Drawing.Size(784, 0);
            this._frmBaseUnpinnedTabAreaBottom.TabIndex = 14;
            // 
            // _frmBaseAutoHideControl
            // 
            this._frmBaseAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._frmBaseAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._frmBaseAutoHideControl.Name = "_frmBaseAutoHideControl";
            this._frmBaseAutoHideControl.Owner = this.UltraDockManager1;
            this._frmBaseAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._frmBaseAutoHideControl.TabIndex = 15;
            // 
            // HSBarMM
            // 
            this.HSBarMM.Location = new System.Drawing.Point(503, 555);
            this.HSBarMM.Name = "HSBarMM";
            this.HSBarMM.NonAutoSize = new System.Drawing.Size(80, 17);
            this.HSBarMM.ScrollBarInfo.Enabled = true;
            this.HSBarMM.ScrollBarInfo.SetFocusOnClick = true;
            this.HSBarMM.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.HSBarMM.Size = new System.Drawing.Size(80, 17);
            this.HSBarMM.TabIndex = 16;
            this.HSBarMM.Visible = false;
            // 
            // VSBarMM
            // 
            this.VSBarMM.Location = new System.Drawing.Point(626, 231);
            this.VSBarMM.Name = "VSBarMM";
            this.VSBarMM.NonAutoSize = new System.Drawing.Size(80, 17);
            this.VSBarMM.ScrollBarInfo.Enabled = true;
            this.VSBarMM.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.VSBarMM.ScrollBarInfo.SetFocusOnClick = true;
            this.VSBarMM.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.VSBarMM.Size = new System.Drawing.Size(17, 80);
            this.VSBarMM.TabIndex = 17;
            this.VSBarMM.Visible = false;
            // 
            // UltraToolbarsManager1
            // 
            this.UltraToolbarsManager1.DesignerFlags = 1;
            this.UltraToolbarsManager1.DockWithinContainer = this;
            this.UltraToolbarsManager1.DockWithinContainerBaseType = typeof(TORLATIX.ScanExplorer.frmBase);
            this.UltraToolbarsManager1.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.FadeInOut;
            this.UltraToolbarsManager1.Office2007UICompatibility = false;
            this.UltraToolbarsManager1.Ribbon.GroupBorderStyle = ((Infragistics.Win.UIElementBorderStyle)(((Infragistics.Win.UIElementBorderStyle.Dotted | Infragistics.Win.UIElementBorderStyle.Dotted) 
            | ((Infragistics.Win.UIElementBorderStyle)(((Infragistics.Win.UIElementBorderStyle.Default | Infragistics.Win.UIElementBorderStyle.RaisedSoftCompact) 
            | Infragistics.Win.UIElementBorderStyle.RaisedSoft))))));
            this.UltraToolbarsManager1.Ribbon.IsMinimized = true;
            this.UltraToolbarsManager1.SettingsKey = "frmMain.UltraToolbarsManager1";
            this.UltraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.WindowsVista;
            this.UltraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            // 
            // _frmBase_Toolbars_Dock_Area_Left
            // 
            this._frmBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._frmBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._frmBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._frmBase_Toolbars_Dock_Area_Left.Name = "_frmBase_Toolbars_Dock_Area_Left";
            this._frmBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 689);
            this._frmBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.UltraToolbarsManager1;
            // 
            // _frmBase_Toolbars_Dock_Area_Right
            // 
            this._frmBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._frmBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._frmBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(784, 0);
            this._frmBase_Toolbars_Dock_Area_Right.Name = "_frmBase_Toolbars_Dock_Area_Right";
            this._frmBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 689);
            this._frmBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.UltraToolbarsManager1;
            // 
            // _frmBase_Toolbars_Dock_Area_Top
            // 
            this._frmBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._frmBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._frmBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._frmBase_Toolbars_Dock_Area_Top.Name = "_frmBase_Toolbars_Dock_Area_Top";
            this._frmBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(784, 0);
            this._frmBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.UltraToolbarsManager1;
            // 
            // _frmBase_Toolbars_Dock_Area_Bottom
            // 
            this._frmBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._frmBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._frmBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 689);
            this._frmBase_Toolbars_Dock_Area_Bottom.Name = "_frmBase_Toolbars_Dock_Area_Bottom";
            this._frmBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(784, 0);
            this._frmBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.UltraToolbarsManager1;
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new System.Drawing.Point(0, 689);
            this.StatusBar.Name = "StatusBar";
            UltraStatusPanel1.MinWidth = 23;
            UltraStatusPanel1.Width = 23;
            UltraStatusPanel2.Width = 300;
            UltraStatusPanel3.Width = 40;
            UltraStatusPanel4.Width = 60;
            UltraStatusPanel5.MinWidth = 200;
            UltraStatusPanel5.Width = 200;
            UltraStatusPanel6.MinWidth = 200;
            UltraStatusPanel6.Width = 500;
            this.StatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            UltraStatusPanel1,
            UltraStatusPanel2,
            UltraStatusPanel3,
            UltraStatusPanel4,
            UltraStatusPanel5,
            UltraStatusPanel6});
            this.StatusBar.Size = new System.Drawing.Size(784, 23);
            this.StatusBar.TabIndex = 22;
            this.StatusBar.Text = "UltraStatusBar1";
            this.StatusBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
            this.StatusBar.Visible = false;
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(784, 712);
            this.Controls.Add(this._frmBaseAutoHideControl);
            this.Controls.Add(this.VSBarMM);
            this.Controls.Add(this.HSBarMM);
            this.Controls.Add(this.ProgBar);
            this.Controls.Add(this.txtDummyFocus);
            this.Controls.Add(this.grpStr);
            this.Controls.Add(this._frmBaseUnpinnedTabAreaLeft);
            this.Controls.Add(this._frmBaseUnpinnedTabAreaTop);
            this.Controls.Add(this._frmBaseUnpinnedTabAreaBottom);
            this.Controls.Add(this._frmBaseUnpinnedTabAreaRight);
            this.Controls.Add(this._frmBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._frmBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._frmBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this._frmBase_Toolbars_Dock_Area_Top);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MinimumSize = new System.Drawing.Size(800, 750);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.grpStr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UltraDockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HSBarMM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VSBarMM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
