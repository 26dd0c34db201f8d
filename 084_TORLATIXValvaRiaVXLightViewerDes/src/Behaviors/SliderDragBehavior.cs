/*
 * Forwards a WPF Slider's thumb drag start and drag end to two bindable commands. Attaching only
 * subscribes to Loaded, because the template parts do not exist until the template is applied. On
 * load the handler unsubscribes itself, applies the template, finds PART_Track and hooks its
 * Thumb. Detaching removes whichever handlers are still attached.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Behaviors
{
    public class SliderDragBehavior : Behavior<Slider>
    {
        public static readonly DependencyProperty DragStartedProperty = DependencyProperty.Register("DragStarted", typeof(ICommand), typeof(SliderDragBehavior));
        public static readonly DependencyProperty DragCompletedProperty = DependencyProperty.Register("DragCompleted", typeof(ICommand), typeof(SliderDragBehavior));

        /// <summary>
        /// The thumb found in the template, kept so OnDetaching unhooks from the same instance; it
        /// stays null until the slider loads, or if the track has no thumb.
        /// </summary>
        private Thumb _thumb;

        protected override void OnAttached()
        {
            if (!(AssociatedObject is Slider slider))
                return;

            slider.Loaded += SliderLoaded;
        }

        public ICommand DragStarted
        {
            get { return (ICommand)GetValue(DragStartedProperty); }
            set { SetValue(DragStartedProperty, value); }
        }

        public ICommand DragCompleted
        {
            get { return (ICommand)GetValue(DragCompletedProperty); }
            set { SetValue(DragCompletedProperty, value); }
        }

        private void SliderLoaded(object sender, RoutedEventArgs e)
        {
            if (!(AssociatedObject is Slider slider))
                return;

            // Unsubscribing first makes the hookup run once even if Loaded fires again, so the
            // thumb handlers are never added twice.
            slider.Loaded -= SliderLoaded;

            // ApplyTemplate makes the template build now, so FindName can resolve PART_Track
            // against this slider.
            slider.ApplyTemplate();
            var template = slider.Template;

            if (template == null)
            {
                throw new NullReferenceException("Slider template is null");
            }

            if (!template.HasContent)
            {
                throw new Exception("Template does not have content");
            }

            // A missing template, an empty template, no PART_Track, or a PART_Track that is not a
            // Track each throws here, inside the Loaded handler.
            var trackObject = template.FindName("PART_Track", slider);

            if (trackObject == null)
            {
                throw new NullReferenceException("Slider track is null");
            }

            if (!(trackObject is Track track))
            {
                throw new Exception("PART_Track is not Track");
            }

            _thumb = track.Thumb;

            if (_thumb != null)
            {
                _thumb.DragStarted += ThumbDragStarted;
                _thumb.DragCompleted += ThumbDragCompleted;
            }

        }

        private void ThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            // The command gets a null parameter; nothing from the drag event args is passed on.
            DragStarted?.Execute(null);
        }

        private void ThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            DragCompleted?.Execute(null);
        }

        protected override void OnDetaching()
        {
            // The Loaded handler is removed in case the slider never loaded; the thumb handlers
            // exist only once it has.
            if (AssociatedObject != null)
                AssociatedObject.Loaded -= SliderLoaded;

            if (_thumb != null)
            {
                _thumb.DragStarted -= ThumbDragStarted;
                _thumb.DragCompleted -= ThumbDragCompleted;
            }
        }
    }
}
