/*
 * Turns a WPF Slider's thumb drags into two bindable commands. Attaching only subscribes to the
 * slider's Loaded event, because the thumb exists only once the template has been applied. The
 * Loaded handler then walks from the template to PART_Track to its Thumb, and hooks the thumb's
 * drag and mouse-enter events. DragStarted and DragCompleted each run their command with a null
 * parameter, and detaching removes every hook that was added.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Behaviors
{
    public class SliderDragBehavior : Behavior<Slider>
    {
        /// <summary>
        /// Command run when the user starts dragging the thumb; CanExecute is not checked before
        /// Execute.
        /// </summary>
        public static readonly DependencyProperty DragStartedProperty = DependencyProperty.Register(
            "DragStarted", typeof(ICommand), typeof(SliderDragBehavior));

        public static readonly DependencyProperty DragCompletedProperty = DependencyProperty.Register(
            "DragCompleted", typeof(ICommand), typeof(SliderDragBehavior));

        /// <summary>
        /// Thumb found inside PART_Track on load, kept so OnDetaching can remove the same handlers;
        /// it stays null if the slider never loaded or the track has no thumb.
        /// </summary>
        private Thumb _thumb;

        protected override void OnAttached()
        {
            Slider associatedObject = AssociatedObject;
            if (associatedObject == null)
            {
                return;
            }

            associatedObject.Loaded += SliderLoaded;
        }

        public ICommand DragStarted
        {
            get { return (ICommand) GetValue(DragStartedProperty); }
            set { SetValue(DragStartedProperty, value); }
        }

        public ICommand DragCompleted
        {
            get { return (ICommand) GetValue(DragCompletedProperty); }
            set { SetValue(DragCompletedProperty, value); }
        }

        private void SliderLoaded(object sender, RoutedEventArgs e)
        {
            Slider assocSlider = AssociatedObject;
            if (assocSlider == null)
            {
                return;
            }

            // Unsubscribing first makes the template lookup run only once, even though Loaded can
            // fire again when the slider is removed and re-added to the visual tree.
            assocSlider.Loaded -= SliderLoaded;
            // Forces the template to be applied so FindName can see its named parts at this point.
            assocSlider.ApplyTemplate();
            ControlTemplate template = assocSlider.Template;
            if (template == null)
            {
                // A missing template, an empty template, a missing PART_Track or a PART_Track that
                // is not a Track all throw, so a restyled slider must keep a Track named
                // PART_Track.
                throw new NullReferenceException("Slider template is null");
            }

            if (!template.HasContent)
            {
                throw new Exception("Template does not have content");
            }

            var track = template.FindName("PART_Track", assocSlider);
            if (track == null)
            {
                throw new NullReferenceException("Slider track is null");
            }

            var trackObj = track as Track;
            if (trackObj == null)
            {
                throw new Exception("PART_Track is not Track");
            }

            _thumb = trackObj.Thumb;

            // A Track without a Thumb is tolerated: no handlers are added and the commands never
            // run.
            if (_thumb != null)
            {
                _thumb.DragStarted += ThumbDragStarted;
                _thumb.DragCompleted += ThumbDragCompleted;
                _thumb.MouseEnter += ThumbMouseEnter;
            }
        }

        private void ThumbMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Acts only when the left button is already down as the pointer enters and no element
            // holds mouse capture; the synthesized MouseLeftButtonDown lets the thumb start its
            // drag as if it had been clicked.
            if (e.LeftButton == MouseButtonState.Pressed && e.MouseDevice.Captured == null)
            {
                // This is a workaround because Thumb does not begin drag
                var rogueEvent = new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left);
                rogueEvent.RoutedEvent = UIElement.MouseLeftButtonDownEvent;
                (sender as Thumb).RaiseEvent(rogueEvent);
            }
        }

        private void ThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            DragStarted?.Execute(null);
        }

        private void ThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            DragCompleted?.Execute(null);
        }

        protected override void OnDetaching()
        {
            // The Loaded handler is removed in case the slider never loaded.
            if (AssociatedObject != null)
            {
                AssociatedObject.Loaded -= SliderLoaded;
            }

            // Handlers come off the same Thumb instance they were added to; _thumb is not cleared,
            // so a second detach only repeats removals of handlers that are already gone.
            if (_thumb != null)
            {
                _thumb.DragStarted -= ThumbDragStarted;
                _thumb.DragCompleted -= ThumbDragCompleted;
                _thumb.MouseEnter -= ThumbMouseEnter;
            }
        }
    }
}
