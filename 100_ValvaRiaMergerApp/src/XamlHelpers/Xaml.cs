/*
 * Defines an attached bool IsVisible property that drives an element's Visibility: true shows the
 * element and false collapses it. Both the change callback and the coerce callback apply the
 * value, and targets that are not FrameworkElements are ignored.
 */
using System.Windows;

namespace Valvaria.Merger.App.XamlHelpers
{
    public static class Xaml
    {
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(Xaml),
                new FrameworkPropertyMetadata
                {
                    PropertyChangedCallback = IsVisiblePropChanged,
                    CoerceValueCallback = IsVisibleCoerce
                });

        private static void IsVisiblePropChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            UpdateVisibility(dependencyObject, args.NewValue);
        }

        /// <summary>
        /// Coercion can run where the change callback does not, for example when the same value is
        /// set again, so Visibility is reapplied here too. Returning baseValue leaves the
        /// property's value unchanged.
        /// </summary>
        private static object IsVisibleCoerce(DependencyObject dependencyObject, object baseValue)
        {
            UpdateVisibility(dependencyObject, baseValue);
            return baseValue;
        }

        private static void UpdateVisibility(DependencyObject dependencyObject, object value)
        {
            if (!(dependencyObject is FrameworkElement element))
            {
                return;
            }

            bool newValue;

            // A value that is not a bool, such as null, leaves Visibility as it is.
            if (value is bool)
            {
                newValue = (bool)value;
            }
            else
            {
                return;
            }

            // Collapsed, rather than Hidden, so a hidden element also gives up its layout space.
            element.Visibility = newValue ? Visibility.Visible : Visibility.Collapsed;
        }

        public static void SetIsVisible(UIElement element, bool value)
        {
            element.SetValue(IsVisibleProperty, value);
        }

        public static bool GetIsVisible(UIElement element)
        {
            // The unboxing cast is valid because the property is typed bool, and its unset default
            // is therefore false.
            return (bool)element.GetValue(IsVisibleProperty);
        }
    }
}
