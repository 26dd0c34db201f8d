using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Microsoft.VisualBasic;

namespace TORLATIX.ScanExplorer
{
	internal partial class frmMain : frmBase
	{

		internal virtual Infragistics.Win.UltraWinScrollBar.UltraScrollBar VSBarMM
		{
			get
			{
				return _VSBarMM;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				System.Windows.Forms.ScrollEventHandler VSBarMM_ScrollEventHandler = VSBarMM_Scroll;
				if (_VSBarMM != null) {
					_VSBarMM.Scroll -= VSBarMM_ScrollEventHandler;
				}
				_VSBarMM = value;
				if (_VSBarMM != null) {
					_VSBarMM.Scroll += VSBarMM_ScrollEventHandler;
				}
			}
		}

		internal virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmBase_Toolbars_Dock_Area_Left
		{
			get
			{
				return __frmBase_Toolbars_Dock_Area_Left;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				__frmBase_Toolbars_Dock_Area_Left = value;
			}
		}

		internal virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsManager UltraToolbarsManager1
		{
			get
			{
				return _UltraToolbarsManager1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				Infragistics.Win.UltraWinToolbars.RibbonGroupEventHandler UltraToolbarsManager1_AfterRibbonGroupDropDownHandler = UltraToolbarsManager1_AfterRibbonGroupDropDown;
				Infragistics.Win.UltraWinToolbars.RibbonTabEventHandler UltraToolbarsManager1_AfterRibbonTabDropDownHandler = UltraToolbarsManager1_AfterRibbonTabDropDown;
				Infragistics.Win.UltraWinToolbars.RibbonTabEventHandler UltraToolbarsManager1_AfterRibbonTabSelectedHandler = UltraToolbarsManager1_AfterRibbonTabSelected;
				Infragistics.Win.UltraWinToolbars.ToolClickEventHandler UltraToolbarsManager1_ToolClickHandler = UltraToolbarsManager1_ToolClick;
				Infragistics.Win.UltraWinToolbars.ToolbarModifiedEventHandler UltraToolbarsManager1_ToolbarModifiedHandler = UltraToolbarsManager1_ToolbarModified;
				if (_UltraToolbarsManager1 != null) {
					_UltraToolbarsManager1.AfterRibbonGroupDropDown -= UltraToolbarsManager1_AfterRibbonGroupDropDownHandler;
					_UltraToolbarsManager1.AfterRibbonTabDropDown -= UltraToolbarsManager1_AfterRibbonTabDropDownHandler;
					_UltraToolbarsManager1.AfterRibbonTabSelected -= UltraToolbarsManager1_AfterRibbonTabSelectedHandler;
					_UltraToolbarsManager1.ToolClick -= UltraToolbarsManager1_ToolClickHandler;
					_UltraToolbarsManager1.ToolbarModified -= UltraToolbarsManager1_ToolbarModifiedHandler;
				}
				_UltraToolbarsManager1 = value;
				if (_UltraToolbarsManager1 != null) {
					_UltraToolbarsManager1.AfterRibbonGroupDropDown += UltraToolbarsManager1_AfterRibbonGroupDropDownHandler;
					_UltraToolbarsManager1.AfterRibbonTabDropDown += UltraToolbarsManager1_AfterRibbonTabDropDownHandler;
					_UltraToolbarsManager1.AfterRibbonTabSelected += UltraToolbarsManager1_AfterRibbonTabSelectedHandler;
					_UltraToolbarsManager1.ToolClick += UltraToolbarsManager1_ToolClickHandler;
					_UltraToolbarsManager1.ToolbarModified += UltraToolbarsManager1_ToolbarModifiedHandler;
				}
			}
		}

		internal virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmBase_Toolbars_Dock_Area_Right
		{
			get
			{
				return __frmBase_Toolbars_Dock_Area_Right;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				__frmBase_Toolbars_Dock_Area_Right = value;
			}
		}

		internal virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmBase_Toolbars_Dock_Area_Bottom
		{
			get
			{
				return __frmBase_Toolbars_Dock_Area_Bottom;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				__frmBase_Toolbars_Dock_Area_Bottom = value;
			}
		}

		internal virtual Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
		{
			get
			{
				return _StatusBar;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				Infragistics.Win.UltraWinStatusBar.PanelClickEventHandler StatusBar_PanelClickHandler = StatusBar_PanelClick;
				if (_StatusBar != null) {
					_StatusBar.PanelClick -= StatusBar_PanelClickHandler;
				}
				_StatusBar = value;
				if (_StatusBar != null) {
					_StatusBar.PanelClick += StatusBar_PanelClickHandler;
				}
			}
		}

		internal virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmBase_Toolbars_Dock_Area_Top
		{
			get
			{
				return __frmBase_Toolbars_Dock_Area_Top;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				__frmBase_Toolbars_Dock_Area_Top = value;
			}
		}

	}
}
