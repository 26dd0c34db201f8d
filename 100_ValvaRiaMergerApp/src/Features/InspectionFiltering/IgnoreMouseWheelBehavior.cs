/*
 * Keeps a control from consuming mouse-wheel scrolling. The preview event is marked handled, and a
 * new bubbling MouseWheel event with the same device, timestamp and delta is raised from the
 * control, so ancestors such as an enclosing scroll viewer can still scroll. Both handlers are
 * removed on unload and are not attached again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;


namespace Valvaria.Merger.App.Features.InspectionFiltering
{
    public sealed class IgnoreMouseWheelBehavior : Behavior<Control>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
            AssociatedObject.Unloaded += UnloadedHandler;
        }
        private void UnloadedHandler(object sender, RoutedEventArgs e)
        {
            AssociatedObject.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
            AssociatedObject.Unloaded -= UnloadedHandler;
        }

        private void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Handling the preview event stops the control's own wheel handling of the original
            // input.
            e.Handled = true;
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            // The new event uses the bubbling MouseWheel event, not the preview one, so it travels
            // up to parents.
            eventArg.RoutedEvent = UIElement.MouseWheelEvent;
            AssociatedObject.RaiseEvent(eventArg);
        }
    }
}
