/*
 * Process-wide static events that announce a form opening or closing; the close event always
 * passes a null sender.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.StaticEvents;

public static class StaticEventHandlers
{
    public static event EventHandler FormIsOpened;
    public static event EventHandler FormIsClosed;

    public static void RaiseFormIsOpened(object sender) => FormIsOpened?.Invoke(sender, EventArgs.Empty);
    public static void RaiseFormIsClosed() => FormIsClosed?.Invoke(null, EventArgs.Empty);
}
