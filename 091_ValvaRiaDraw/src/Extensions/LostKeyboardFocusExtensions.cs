/*
 * Attached properties that run a command whenever an element loses keyboard focus, passing the
 * element's LostKeyboardFocusCommandParam value as the parameter. Setting the command subscribes
 * to the element's LostKeyboardFocus event, and clearing it unsubscribes. The handler looks up
 * both values on the element at the moment focus leaves.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace ValvaRia.Draw.Extensions
{
    public static class LostKeyboardFocusExtensions
    {
        public static readonly DependencyProperty LostKeyboardFocusCommandProperty =
            DependencyProperty.RegisterAttached("LostKeyboardFocusCommand", typeof(ICommand), typeof(LostKeyboardFocusExtensions), new FrameworkPropertyMetadata(LostKeyboardFocusChanged));

        public static ICommand GetLostKeyboardFocusCommand(DependencyObject element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            return (ICommand)element.GetValue(LostKeyboardFocusCommandProperty);
        }

        public static void SetLostKeyboardFocusCommand(DependencyObject element, ICommand value)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            element.SetValue(LostKeyboardFocusCommandProperty, value);
        }

        /// <summary>
        /// Subscribes only on a change from null to non-null and unsubscribes only on a change from
        /// non-null to null. Replacing one command with another therefore keeps the single
        /// subscription, and the handler simply picks up the new command. The target must be a
        /// UIElement or the cast throws.
        /// </summary>
        static void LostKeyboardFocusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement ue = (UIElement)d;
            if (e.NewValue != null && e.OldValue == null)
            {
                ue.LostKeyboardFocus += ElementOnLostKeyboardFocus;
            }
            else if (e.NewValue == null && e.OldValue != null)
            {
                ue.LostKeyboardFocus -= ElementOnLostKeyboardFocus;
            }
        }

        private static void ElementOnLostKeyboardFocus(object sender, RoutedEventArgs routedEventArgs)
        {
            // The handler is attached to the element itself, so sender is that element and the
            // command read from it is the one set there. The command is non-null here because
            // clearing it removed the handler.
            var ue = (UIElement)sender;

            ICommand cmd = (ICommand)ue.GetValue(LostKeyboardFocusCommandProperty);
            cmd.Execute(ue.GetValue(LostKeyboardFocusCommandParamProperty));
        }

        public static readonly DependencyProperty LostKeyboardFocusCommandParamProperty =
            DependencyProperty.RegisterAttached("LostKeyboardFocusCommandParam", typeof(object), typeof(LostKeyboardFocusExtensions), new FrameworkPropertyMetadata(LostFocusCommandParamChanged));

        public static void SetLostKeyboardFocusCommandParam(DependencyObject target, object value)
        {
            target.SetValue(LostKeyboardFocusCommandParamProperty, value);
        }

        public static object GetLostKeyboardFocusCommandParam(DependencyObject target)
        {
            return target.GetValue(LostKeyboardFocusCommandParamProperty);
        }

        static void LostFocusCommandParamChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement ue = (UIElement)d;
            if (e.NewValue == e.OldValue) return;
            ue.SetValue(LostKeyboardFocusCommandParamProperty, e.NewValue);
        }
    }
}
