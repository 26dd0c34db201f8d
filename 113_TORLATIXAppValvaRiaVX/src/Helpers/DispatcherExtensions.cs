/*
 * Runs an action on a control's UI thread, queuing it when called from another thread and running
 * it inline otherwise.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.Helpers;

public static class DispatcherExtensions
{
	public static void BeginInvokeIfRequired(this Control winFormsControl, Action action)
	{
		if (winFormsControl.InvokeRequired)
		{
			winFormsControl.BeginInvoke(action);
		}
		else
		{
			action.Invoke();
		}
	}
}
