using Infragistics.Win.UltraWinScrollBar;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer
{
	 partial class frmMain : frmBase
	{
		  //Form overrides dispose to clean up the component list.
		  [System.Diagnostics.DebuggerNonUserCode]
		  protected override void Dispose(bool disposing)
		  {
				if (disposing && components != null)
				{
					 components.Dispose();
				}
				base.Dispose(disposing);
		  }

		  internal virtual ContextMenu ContextMenu1
		  {
				get
				{
					 return _ContextMenu1;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 EventHandler obj = ContextMenu1_Popup;
					 System.Windows.Forms.ContextMenu contextMenu = _ContextMenu1;
					 if (contextMenu != null)
					 {
						  contextMenu.Popup -= obj;
					 }
					 _ContextMenu1 = value;

					 contextMenu = _ContextMenu1;
					 if (contextMenu != null)
					 {
						  contextMenu.Popup += obj;
					 }
				}
		  }

		  internal virtual System.Windows.Forms.PrintDialog dlgPrint
		  {
				get
				{
					 return _dlgPrint;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _dlgPrint = value;
				}
		  }

		  internal virtual System.Windows.Forms.FontDialog FontDialog1
		  {
				get
				{
					 return _FontDialog1;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _FontDialog1 = value;
				}
		  }

		  internal virtual GroupBox grpStr
		  {
				get
				{
					 return _grpStr;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _grpStr = value;
				}
		  }

		  internal virtual Label strClock
		  {
				get
				{
					 return _strClock;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strClock = value;
				}
		  }

		  internal virtual Label strCurrentPos
		  {
				get
				{
					 return _strCurrentPos;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strCurrentPos = value;
				}
		  }

		  internal virtual Label strDeleteOldSSAndSA
		  {
				get
				{
					 return _strDeleteOldSSAndSA;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strDeleteOldSSAndSA = value;
				}
		  }

		  internal virtual Label strLayoutName
		  {
				get
				{
					 return _strLayoutName;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strLayoutName = value;
				}
		  }

		  internal virtual Label strListLanguages
		  {
				get
				{
					 return _strListLanguages;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strListLanguages = value;
				}
		  }

		  internal virtual Label strListWindow
		  {
				get
				{
					 return _strListWindow;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strListWindow = value;
				}
		  }

		  internal virtual Label strMnuDelGraphic
		  {
				get
				{
					 return _strMnuDelGraphic;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMnuDelGraphic = value;
				}
		  }

		  internal virtual Label strMnuDelPoint
		  {
				get
				{
					 return _strMnuDelPoint;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMnuDelPoint = value;
				}
		  }

		  internal virtual Label strMnuEditProps
		  {
				get
				{
					 return _strMnuEditProps;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMnuEditProps = value;
				}
		  }

		  internal virtual Label strMnuFinishGraphic
		  {
				get
				{
					 return _strMnuFinishGraphic;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMnuFinishGraphic = value;
				}
		  }

		  internal virtual Label strMnuHideAll
		  {
				get
				{
					 return _strMnuHideAll;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMnuHideAll = value;
				}
		  }

		  internal virtual Label strMnuKeepTopMost
		  {
				get
				{
					 return _strMnuKeepTopMost;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMnuKeepTopMost = value;
				}
		  }

		  internal virtual Label strMouseAt
		  {
				get
				{
					 return _strMouseAt;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMouseAt = value;
				}
		  }

		  internal virtual Label strMsgChangeLayout
		  {
				get
				{
					 return _strMsgChangeLayout;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMsgChangeLayout = value;
				}
		  }

		  internal virtual Label strMsgDelete
		  {
				get
				{
					 return _strMsgDelete;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMsgDelete = value;
				}
		  }

		  internal virtual Label strMsgDeleteAll
		  {
				get
				{
					 return _strMsgDeleteAll;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMsgDeleteAll = value;
				}
		  }

		  internal virtual Label strMsgDeleteLayout
		  {
				get
				{
					 return _strMsgDeleteLayout;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMsgDeleteLayout = value;
				}
		  }

		  internal virtual Label strMsgRescan
		  {
				get
				{
					 return _strMsgRescan;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMsgRescan = value;
				}
		  }

		  internal virtual Label strMsgSave
		  {
				get
				{
					 return _strMsgSave;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strMsgSave = value;
				}
		  }

		  internal virtual Label strNeedModScanAnalyzer
		  {
				get
				{
					 return _strNeedModScanAnalyzer;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strNeedModScanAnalyzer = value;
				}
		  }

		  internal virtual Label strNoPrinter
		  {
				get
				{
					 return _strNoPrinter;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strNoPrinter = value;
				}
		  }

		  internal virtual Label strNotAllWindowsAreVisible
		  {
				get
				{
					 return _strNotAllWindowsAreVisible;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strNotAllWindowsAreVisible = value;
				}
		  }

		  internal virtual Label strOpenScanHeader
		  {
				get
				{
					 return _strOpenScanHeader;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strOpenScanHeader = value;
				}
		  }

		  internal virtual Label strStatus1
		  {
				get
				{
					 return _strStatus1;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strStatus1 = value;
				}
		  }

		  internal virtual Label strStatus3
		  {
				get
				{
					 return _strStatus3;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strStatus3 = value;
				}
		  }

		  internal virtual Label strPPNewSSAvailable
		  {
				get
				{
					 return _strPPNewSSAvailable;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strPPNewSSAvailable = value;
				}
		  }

		  internal virtual Label strEnterDistance
		  {
				get
				{
					 return _strEnterDistance;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strEnterDistance = value;
				}
		  }

		  internal virtual Label strStartPostProcess
		  {
				get
				{
					 return _strStartPostProcess;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strStartPostProcess = value;
				}
		  }

		  internal virtual Label strFileFilter
		  {
				get
				{
					 return _strFileFilter;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strFileFilter = value;
				}
		  }

		  internal virtual Label strDistDiff
		  {
				get
				{
					 return _strDistDiff;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strDistDiff = value;
				}
		  }

		  internal virtual Label strCloseObservation
		  {
				get
				{
					 return _strCloseObservation;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strCloseObservation = value;
				}
		  }

		  internal virtual Label strConvertOldDS
		  {
				get
				{
					 return _strConvertOldDS;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strConvertOldDS = value;
				}
		  }

		  internal virtual Label strDeleteOldDS1Images
		  {
				get
				{
					 return _strDeleteOldDS1Images;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strDeleteOldDS1Images = value;
				}
		  }

		  internal virtual Label strScanAllreadyOpen
		  {
				get
				{
					 return _strScanAllreadyOpen;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strScanAllreadyOpen = value;
				}
		  }

		  internal virtual Label strSplittingSS
		  {
				get
				{
					 return _strSplittingSS;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strSplittingSS = value;
				}
		  }

		  internal virtual Label strCreateLoadTN
		  {
				get
				{
					 return _strCreateLoadTN;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strCreateLoadTN = value;
				}
		  }

		  internal virtual Label strTTPanel0
		  {
				get
				{
					 return _strTTPanel0;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strTTPanel0 = value;
				}
		  }

		  internal virtual Label strTTPanel1
		  {
				get
				{
					 return _strTTPanel1;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strTTPanel1 = value;
				}
		  }

		  internal virtual Label strTTPanel2
		  {
				get
				{
					 return _strTTPanel2;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strTTPanel2 = value;
				}
		  }

		  internal virtual TextBox txtDummyFocus
		  {
				get
				{
					 return _txtDummyFocus;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 KeyEventHandler obj = txtDummyFocus_KeyDown;
					 KeyEventHandler value2 = txtDummyFocus_KeyUp;
					 System.Windows.Forms.TextBox textBox = _txtDummyFocus;
					 if (textBox != null)
					 {
						  textBox.KeyDown -= obj;
						  textBox.KeyUp -= value2;
					 }

					 _txtDummyFocus = value;
					 textBox = _txtDummyFocus;
					 if (textBox != null)
					 {
						  textBox.KeyDown += obj;
						  textBox.KeyUp += value2;
					 }
				}
		  }

		  internal virtual Timer TimerThreadCheck
		  {
				get
				{
					 return _TimerThreadCheck;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 EventHandler obj = TimerThreadCheck_Tick;
					 System.Windows.Forms.Timer timerThreadCheck = _TimerThreadCheck;
					 if (timerThreadCheck != null)
					 {
						  timerThreadCheck.Tick -= obj;
					 }
					 _TimerThreadCheck = value;

					 timerThreadCheck = _TimerThreadCheck;
					 if (timerThreadCheck != null)
					 {
						  timerThreadCheck.Tick += obj;
					 }
				}
		  }

		  internal virtual Label strTTPanel3
		  {
				get
				{
					 return _strTTPanel3;
				}

				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strTTPanel3 = value;
				}
		  }

		  internal virtual ProgressBar ProgBar
		  {
				get
				{
					 return _ProgBar;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _ProgBar = value;
				}
		  }

		  internal virtual Label strFrameBottom
		  {
				get
				{
					 return _strFrameBottom;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strFrameBottom = value;
				}
		  }

		  internal virtual Label strFrameTop
		  {
				get
				{
					 return _strFrameTop;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strFrameTop = value;
				}
		  }

		  internal virtual Label strFrameFree
		  {
				get
				{
					 return _strFrameFree;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strFrameFree = value;
				}
		  }

		  internal virtual Label strAnalObjectsExist
		  {
				get
				{
					 return _strAnalObjectsExist;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strAnalObjectsExist = value;
				}
		  }

		  internal virtual Label strDefaultLayout
		  {
				get
				{
					 return _strDefaultLayout;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strDefaultLayout = value;
				}
		  }

		  internal virtual Label strAutoPicFormIsClosed
		  {
				get
				{
					 return _strAutoPicFormIsClosed;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strAutoPicFormIsClosed = value;
				}
		  }

		  internal virtual ImageList ImageList1
		  {
				get
				{
					 return _ImageList1;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _ImageList1 = value;
				}
		  }

		  internal virtual Label strRecoverSS
		  {
				get
				{
					 return _strRecoverSS;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strRecoverSS = value;
				}
		  }

		  internal virtual Label strIPFEgg
		  {
				get
				{
					 return _strIPFEgg;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					 _strIPFEgg = value;
				}
		  }

		  internal virtual Infragistics.Win.UltraWinDock.UltraDockManager UltraDockManager1
		  {
				get
				{
					 return _UltraDockManager1;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				set
				{
					 Infragistics.Win.UltraWinDock.PaneHiddenEventHandler paneHiddenEventHandler = new Infragistics.Win.UltraWinDock.PaneHiddenEventHandler(UltraDockManager1_PaneHidden);
					 Infragistics.Win.UltraWinDock.PaneDisplayedEventHandler paneDisplayedEventHandler = new Infragistics.Win.UltraWinDock.PaneDisplayedEventHandler(UltraDockManager1_PaneDisplayed);
					 Infragistics.Win.UltraWinDock.PaneEventHandler afterDockChangeEventHandler = new Infragistics.Win.UltraWinDock.PaneEventHandler(UltraDockManager1_AfterDockChange);
					 Infragistics.Win.UltraWinDock.PaneEventHandler afterToggleDockStateEventHandler = new Infragistics.Win.UltraWinDock.PaneEventHandler(UltraDockManager1_AfterToggleDockState);
					 Infragistics.Win.UltraWinDock.PanesEventHandler afterSplitterDragEventHandler = new Infragistics.Win.UltraWinDock.PanesEventHandler(UltraDockManager1_AfterSplitterDrag);
					 if (_UltraDockManager1 is object)
					 {
						  _UltraDockManager1.PaneHidden -= paneHiddenEventHandler;
						  _UltraDockManager1.PaneDisplayed -= paneDisplayedEventHandler;
						  _UltraDockManager1.AfterDockChange -= afterDockChangeEventHandler;
						  _UltraDockManager1.AfterToggleDockState -= afterToggleDockStateEventHandler;
						  _UltraDockManager1.AfterSplitterDrag -= afterSplitterDragEventHandler;
					 }
					 _UltraDockManager1 = value;
					 if (_UltraDockManager1 is object)
					 {
						  _UltraDockManager1.PaneHidden += paneHiddenEventHandler;
						  _UltraDockManager1.PaneDisplayed += paneDisplayedEventHandler;
						  _UltraDockManager1.AfterDockChange += afterDockChangeEventHandler;
						  _UltraDockManager1.AfterToggleDockState += afterToggleDockStateEventHandler;
						  _UltraDockManager1.AfterSplitterDrag += afterSplitterDragEventHandler;
					 }
				}
		  }

		  internal virtual Infragistics.Win.UltraWinDock.AutoHideControl _frmBaseAutoHideControl
		  {
				get
				{
					 return __frmBaseAutoHideControl;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				set
				{
					 __frmBaseAutoHideControl = value;
				}
		  }

		  internal virtual Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmBaseUnpinnedTabAreaBottom
		  {
				get
				{
					 return __frmBaseUnpinnedTabAreaBottom;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				set
				{
					 __frmBaseUnpinnedTabAreaBottom = value;
				}
		  }

		  internal virtual Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmBaseUnpinnedTabAreaTop
		  {
				get
				{
					 return __frmBaseUnpinnedTabAreaTop;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				set
				{
					 __frmBaseUnpinnedTabAreaTop = value;
				}
		  }

		  internal virtual Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmBaseUnpinnedTabAreaRight
		  {
				get
				{
					 return __frmBaseUnpinnedTabAreaRight;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				set
				{
					 __frmBaseUnpinnedTabAreaRight = value;
				}
		  }

		  internal virtual Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmBaseUnpinnedTabAreaLeft
		  {
				get
				{
					 return __frmBaseUnpinnedTabAreaLeft;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				set
				{
					 __frmBaseUnpinnedTabAreaLeft = value;
				}
		  }

		  internal virtual Infragistics.Win.UltraWinScrollBar.UltraScrollBar HSBarMM
		  {
				get
				{
					 return _HSBarMM;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				set
				{
					 MouseEventHandler mouseEventHandler = HSBarMM_MouseWheel;
					 KeyEventHandler keyEventHandler = HSBarMM_KeyDown;
					 ScrollEventHandler scrollEventHandler = HSBarMM_Scroll;
					 if (_HSBarMM is object)
					 {
						  ((Control)_HSBarMM).MouseWheel -= mouseEventHandler;
						  ((Control)_HSBarMM).KeyDown -= keyEventHandler;
						  _HSBarMM.Scroll -= scrollEventHandler;
					 }
					 _HSBarMM = value;
					 if (_HSBarMM is object)
					 {
						  ((Control)_HSBarMM).MouseWheel += mouseEventHandler;
						  ((Control)_HSBarMM).KeyDown += keyEventHandler;
						  _HSBarMM.Scroll += scrollEventHandler;
					 }
				}
		  }
	 }
}
