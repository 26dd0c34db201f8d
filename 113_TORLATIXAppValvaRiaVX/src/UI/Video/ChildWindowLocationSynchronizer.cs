/*
 * Keeps a WPF window docked along the bottom edge of a WinForms form. It places the window once on
 * construction, then again on every move or resize of the form, until Dispose detaches those
 * handlers.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
	class ChildWindowLocationSynchronizer : IDisposable
	{
		private readonly Form    _form;
		private readonly Window? _window;

		public ChildWindowLocationSynchronizer(Form form, Window window)
		{
			_form = form;
			_window = window;
			_form.SizeChanged += OnFormResized;
			_form.Move += OnFormMoved;

			UpdateControlsWindowLocation();
		}

		private void OnFormMoved(object? sender, EventArgs e)
		{
			UpdateControlsWindowLocation();
		}

		private void OnFormResized(object? sender, EventArgs e)
		{
			UpdateControlsWindowLocation();
		}

		private void UpdateControlsWindowLocation()
		{
			Window? uiControlsWindow = _window;
			if (uiControlsWindow == null)
				return;

			int marginFromBorder = 0;
			// With no margin, the window's bottom meets the form's bottom: a form bottom of 800
			// and a window height of 100 give a Top of 700.
			uiControlsWindow.Top    = _form.DesktopBounds.Bottom - uiControlsWindow.Height - marginFromBorder;
			uiControlsWindow.Left   = _form.DesktopLocation.X + marginFromBorder;
			uiControlsWindow.Width  = _form.Width - (marginFromBorder * 2);
		}

		public void Dispose()
		{
			_form.SizeChanged -= OnFormResized;
			_form.Move -= OnFormMoved;
		}
	}
}
