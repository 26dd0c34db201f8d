/*
 * Attached bool? property that moves keyboard focus to an element when set to true and selects all
 * text if the element is a text box. If the element is not yet visible, a one-shot
 * IsVisibleChanged handler repeats the focus once it appears, provided the property is still true
 * then.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ValvaRia.Draw.Extensions
{
    public static class IsFocusExtensions
    {
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached
                ("IsFocused",
                 typeof(bool?),
                 typeof(IsFocusExtensions),
                 new FrameworkPropertyMetadata(IsFocusedChanged));

        public static bool? GetIsFocused(DependencyObject element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            return (bool?)element.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject element, bool? value)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            element.SetValue(IsFocusedProperty, value);
        }

        /// <summary>
        /// The target must be a FrameworkElement or the cast throws. The callback runs only when
        /// the value changes, so setting true twice focuses once, toggling false then true
        /// refocuses, and false never removes focus.
        /// </summary>
        static void IsFocusedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement fe = (FrameworkElement)d;

            if (!fe.IsVisible)
            {
                // Removing before adding keeps a single subscription even if the value changes
                // several times while the element is hidden.
                fe.IsVisibleChanged -= fe_IsVisibleChanged;
                fe.IsVisibleChanged += fe_IsVisibleChanged;
            }

            if ((bool?)e.NewValue == true)
            {
                Focus(fe);
            }
        }

        private static void Focus(FrameworkElement fe)
        {
            fe.Focus(); // Don't care about false values.

            if (!(fe is TextBoxBase))
            {
                return;
            }

            (fe as TextBoxBase).SelectAll();
        }

        static void fe_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement fe = (FrameworkElement)sender;
            if (fe.IsVisible)
            {
                // Unsubscribed on the first visible transition, so later hide and show cycles do
                // not refocus.
                fe.IsVisibleChanged -= fe_IsVisibleChanged;

                if ((bool?)fe.GetValue(IsFocusedProperty) == true)
                {
                    Focus(fe);
                }
            }
        }
    }
}
